using UnityEngine;

/// <summary>
/// The garage's vehicles and purchases. Unlocked cars are kept with PlayerPrefs.
/// </summary>
public class GarageManager : MonoBehaviour {
	private static GarageManager _instance;
	
	public static GarageManager instance {
		get {
			if (_instance == null) {
				GameObject aObject = new GameObject("GarageManager");
				_instance = aObject.AddComponent<GarageManager>();
			}
			
			return _instance;
		}
	}
	
	public void UnlockCar(VehicleType type) {
		PlayerPrefs.SetInt("car" + (int) type, 1);
	}
	
	// A coin pack delivered in the Garage credits its coins here.
	public void UpdatePurchase(string sku) {
		switch (sku) {
			case AndroidPaymentManager.COINS10000:
				PlayerData.SetCoins(PlayerData.coins + 10000);
				break;
			case AndroidPaymentManager.COINS60000:
				PlayerData.SetCoins(PlayerData.coins + 60000);
				break;
			case AndroidPaymentManager.COINS150000:
				PlayerData.SetCoins(PlayerData.coins + 150000);
				break;
			case AndroidPaymentManager.COINS500000:
				PlayerData.SetCoins(PlayerData.coins + 500000);
				break;
		}
	}
}
