/*
 * Component with no members; Gameplay attaches one to its Effects object.
 */
using UnityEngine;

public class EffectsController : MonoBehaviour
{
}
