/*
 * Serializable per-level data: start pose, objective, chances, objects and prize.
 */
using UnityEngine;

[System.Serializable]
public class LevelInfo {

    public Transform StartingPosition;
    public string LevelObjectiveText;
    public int NoOfChances;
    public GameObject LevelObjects;
    public int PrizeMoney;
}
