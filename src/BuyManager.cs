/*
 * Holds the player's gold, which GetGold reads from ObscuredPrefs under "Gold".
 */
using System.Collections;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BuyManager : MonoBehaviour {
	public int Gold;

	// Loads the stored gold.
	IEnumerator GetGold() {
		Gold = ObscuredPrefs.GetInt("Gold");
		yield break;
	}
}
