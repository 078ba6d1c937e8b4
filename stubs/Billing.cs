// Stand-in for the Android plug-in's in-app billing (Google Play billing is not rebuilt). It answers
// unpaid: only a test's own call, PayForTest or OwnForTest, lets a purchase go through or makes a
// SKU already owned. Answers come on a later frame, as the store's do. The licence key that
// LoadStore takes is not checked here.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchaseTemplate {
	public string SKU;
	public string OriginalJson;
}

public class GoogleProductTemplate {
	public string SKU;
	public string LocalizedPrice = string.Empty;
	public string PriceCurrencyCode = string.Empty;
	public string OriginalJson;
}

public class AndroidInventory {
	public List<GoogleProductTemplate> Products = new List<GoogleProductTemplate>();
}

public class BillingResult {
	public GooglePurchaseTemplate purchase;
	public bool isSuccess;
	public int response;
	public string message;

	public BillingResult (int response, string message, string sku) {
		this.response = response;
		this.message = message;
		isSuccess = response == 0;
		purchase = new GooglePurchaseTemplate { SKU = sku, OriginalJson = "{\"productId\":\"" + sku + "\"}" };
	}
}

public class AndroidInAppPurchaseManager : MonoBehaviour {
	public static event Action<BillingResult> ActionBillingSetupFinished, ActionRetrieveProducsFinished, ActionProductPurchased, ActionProductConsumed;

	static AndroidInAppPurchaseManager client;

	public AndroidInventory Inventory = new AndroidInventory();
	readonly List<string> products = new List<string>();
	readonly HashSet<string> paid = new HashSet<string>(), owned = new HashSet<string>();
	readonly List<Action> answers = new List<Action>();

	public static AndroidInAppPurchaseManager Client {
		get {
			if (client == null) client = new GameObject("AndroidInAppPurchaseManager").AddComponent<AndroidInAppPurchaseManager>();
			return client;
		}
	}

	public static AndroidInAppPurchaseManager Instance {
		get { return Client; }
	}

	internal static void ClearEvents () {
		ActionBillingSetupFinished = ActionRetrieveProducsFinished = ActionProductPurchased = ActionProductConsumed = null;
	}

	public void AddProduct (string SKU) {
		products.Add(SKU);
	}

	public void LoadStore (string base64EncodedPublicKey) {
		answers.Add(() => Raise(ActionBillingSetupFinished, 0, "Setup successful", null));
	}

	public void RetrieveProducDetails () {
		answers.Add(() => {
			Inventory.Products = products.ConvertAll(sku => new GoogleProductTemplate { SKU = sku, OriginalJson = "{\"productId\":\"" + sku + "\"}" });
			Raise(ActionRetrieveProducsFinished, 0, "Inventory loaded", null);
		});
	}

	// 7 is the store's answer for an item already owned, 1 for no payment made.
	public void Purchase (string SKU) {
		int response = owned.Contains(SKU) ? 7 : paid.Remove(SKU) ? 0 : 1;
		if (response == 0) owned.Add(SKU);
		answers.Add(() => Raise(ActionProductPurchased, response, response == 0 ? "Purchased" : "Not purchased", SKU));
	}

	// 8 is the store's answer for an item not owned.
	public void Consume (string SKU) {
		int response = owned.Remove(SKU) ? 0 : 8;
		answers.Add(() => Raise(ActionProductConsumed, response, response == 0 ? "Consumed" : "Item not owned", SKU));
	}

	public void PayForTest (string SKU) {
		paid.Add(SKU);
	}

	public void OwnForTest (string SKU) {
		owned.Add(SKU);
	}

	static void Raise (Action<BillingResult> action, int response, string message, string sku) {
		if (action != null) action(new BillingResult(response, message, sku));
	}

	void Update () {
		foreach (Action answer in answers.ToArray()) {
			answers.Remove(answer);
			answer();
		}
	}
}
