using UnityEngine;

/// <summary>
/// The player's stored coins and the removal of ads, kept with PlayerPrefs.
/// </summary>
public class PlayerData {
	public static int coins {
		get {
			return PlayerPrefs.GetInt("coins");
		}
	}
	
	public static void SetCoins(int value) {
		PlayerPrefs.SetInt("coins", value);
	}
	
	public static void SetAdRemoved() {
		PlayerPrefs.SetInt("adRemoved", 1);
		Database.adRemoved = true;
	}
}
