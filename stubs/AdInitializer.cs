// Stand-in for the ad service: it shows no ad and logs that it was asked for one.
using UnityEngine;

public static class AdInitializer
{
	public static void ShowStartButtonPressAdd() { Debug.Log("Ad stand-in: asked for the start ad, no ad shown"); }
	public static void ShowGameCompleteScreenAdd() { Debug.Log("Ad stand-in: asked for the game complete ad, no ad shown"); }
}
