/*
 * Runs the Android payment manager through Init and purchase, then checks the product list, the
 * message shown and the saved coins, vehicles and ad flag. Each test calls Init and waits two
 * frames first. Beforehand, the store client is told whether an item is paid for or already owned.
 */
using UnityEngine;
using Xunit;

public class StoreTests : RaceTest {
	AndroidPaymentManager store;

	public StoreTests () {
		store = AndroidPaymentManager.instance;
	}

	void Buy (string sku) {
		store.purchase(sku);
		Frames(2);
	}

	[Fact]
	public void InitListsTheProductsOnce () {
		store.Init();
		Frames(2);
		Assert.True(store.isInited);
		Assert.Equal(17, store.storeProduct.Count);
		Assert.Equal(AndroidPaymentManager.COINS10000, store.storeProduct[0].sku);

		// A second Init must not add the products again.
		store.Init();
		Frames(2);
		Assert.Equal(17, store.storeProduct.Count);
	}

	[Fact]
	public void UnpaidCoinPackFails () {
		store.Init();
		Frames(2);
		// Nothing was paid for this pack, so the purchase fails and coins stay at zero.
		Buy(AndroidPaymentManager.COINS60000);
		Assert.Equal("Purchase Failed", AndroidMessage.lastMessage);
		Assert.Equal(0, PlayerData.coins);
	}

	[Theory]
	[InlineData("Level1")]
	[InlineData("Garage")]
	public void PaidCoinPackIsConsumedAndCredited (string level) {
		Application.loadedLevelName = level;
		// Starting from 5 coins shows the pack adds to the balance: 5 + 10000 = 10005, in a level
		// and in the garage alike.
		PlayerData.SetCoins(5);
		store.Init();
		Frames(2);
		AndroidInAppPurchaseManager.Client.PayForTest(AndroidPaymentManager.COINS10000);
		Buy(AndroidPaymentManager.COINS10000);
		Assert.Equal("Product delivered succesfully!", AndroidMessage.lastMessage);
		Assert.Equal(10005, PlayerData.coins);
	}

	[Fact]
	public void PaidVehicleIsUnlockedWithoutAds () {
		store.Init();
		Frames(2);
		AndroidInAppPurchaseManager.Client.PayForTest(AndroidPaymentManager.VEHICLE_RAPTOR);
		Buy(AndroidPaymentManager.VEHICLE_RAPTOR);
		Assert.Equal("Product Purchased", AndroidMessage.lastTitle);
		Assert.Equal(1, PlayerPrefs.GetInt("car" + (int) VehicleType.Raptor));
		Assert.True(Database.adRemoved);
	}

	[Fact]
	public void OwnedVehicleIsRestored () {
		store.Init();
		Frames(2);
		// Owned rather than paid, so the restore path runs and ads are not removed.
		AndroidInAppPurchaseManager.Client.OwnForTest(AndroidPaymentManager.VEHICLE_BASILISK);
		Buy(AndroidPaymentManager.VEHICLE_BASILISK);
		Assert.Equal("Your Basilisk purchase is restored!", AndroidMessage.lastMessage);
		Assert.Equal(1, PlayerPrefs.GetInt("car" + (int) VehicleType.Basilisk));
		Assert.False(Database.adRemoved);
	}
}
