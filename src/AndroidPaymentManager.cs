/*
 * Registers the coin packs and vehicle unlocks with the Android in-app billing client, connects to
 * the store, and turns billing callbacks into rewards and player messages. Init adds every product
 * ID and subscribes three handlers, then calls LoadStore. The setup callback then requests product
 * details, and the retrieval callback fills storeProduct and sets the static ready flag that
 * isInited reads. Purchases go from purchase() to OnProductPurchased: vehicle SKUs unlock a car
 * directly, while coin SKUs are consumed and credited only when OnProductConsumed reports success.
 * A lazily created singleton that persists across scenes holds this state.
 */
using UnityEngine;
using System.Collections.Generic;

public class AndroidPaymentManager : MonoBehaviour {
    /// <summary>
    /// Coin pack IDs. SKUs in billing results are matched to these by exact string comparison, so
    /// each value must match the ID registered in Init and the case labels below. After a
    /// successful purchase the coin IDs are consumed in OnProcessingPurchasedProduct, so they can
    /// be bought again.
    /// </summary>
    public const string COINS10000 = "com.sylanor.miniracingadventures.10000coins";
    public const string COINS60000 = "com.sylanor.miniracingadventures.60000coins";
    public const string COINS150000 = "com.sylanor.miniracingadventures.150000coins";
    public const string COINS500000 = "com.sylanor.miniracingadventures.500000coins";

    /// <summary>
    /// Each vehicle ID maps to one VehicleType in OnProcessingPurchasedProduct and in the restore
    /// branch of OnProductPurchased. A new vehicle needs its constant added to Init, to
    /// OnProductPurchased's name switch, to its restore chain and to the processing switch.
    /// </summary>
    public const string VEHICLE_MINIFJ = "com.sylanor.miniracingadventures.minifj";
    public const string VEHICLE_WORMINATOR = "com.sylanor.miniracingadventures.worminator";
    public const string VEHICLE_CHAMPDRAGSTER = "com.sylanor.miniracingadventures.champdragster";
    public const string VEHICLE_ROCKCREEPER = "com.sylanor.miniracingadventures.rockcreeper";
    public const string VEHICLE_DIRTRACER = "com.sylanor.miniracingadventures.dirtracer";
    public const string VEHICLE_LOCOMOTRUX = "com.sylanor.miniracingadventures.locomotrux";
    public const string VEHICLE_MADBEAST = "com.sylanor.miniracingadventures.madbeast";
    public const string VEHICLE_RETRORALLY = "com.sylanor.miniracingadventures.retrorally";
    public const string VEHICLE_RAPTOR = "com.sylanor.miniracingadventures.raptor";
    public const string VEHICLE_MOTORONAXLE = "com.sylanor.miniracingadventures.motoronaxle";
    public const string VEHICLE_BASILISK = "com.sylanor.miniracingadventures.basilisk";
    public const string VEHICLE_MUDBOGGER = "com.sylanor.miniracingadventures.mudbogger";
    public const string VEHICLE_SWAMPBUGGY = "com.sylanor.miniracingadventures.swampbuggy";
    
    /// <summary>
    /// Static ready flag, set only when the product details come back successfully. It stays false
    /// from the moment Init returns until that store round-trip completes.
    /// </summary>
    private static bool _isInited = false;
	
	private static AndroidPaymentManager _instance;
	
	/// <summary>
	/// Per-instance guard against a second Init. Without it, each handler would be added to the
	/// events again, and C# events run a handler once for every time it was added.
	/// </summary>
	bool hasInitialized = false;
	
	/// <summary>
	/// Filled in OnRetrieveProductsFinised with the SKU and localized price of each returned
	/// product, in inventory order. Entries are only appended, never cleared.
	/// </summary>
	public List<StoreProduct> storeProduct = new List<StoreProduct>(); 
	
	/// <summary>
	/// On first access this creates a new GameObject that carries this component. Awake then marks
	/// that object to survive scene loads, so later accesses reuse the same object in every scene.
	/// </summary>
	public static AndroidPaymentManager instance {
		get {
			if (_instance == null) {
				GameObject aObject = new GameObject("AndroidPaymentManager");
				_instance = aObject.AddComponent<AndroidPaymentManager>();
			}
			
			return _instance;
		}
	}
	
	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
	
	/// <summary>
	/// Products are added and handlers subscribed before LoadStore, so the setup result raised
	/// after it can reach OnBillingConnected and continue the chain.
	/// </summary>
	public void Init() {
	
		if (hasInitialized) {
			return;
		}

        AndroidInAppPurchaseManager.Client.AddProduct(COINS10000);
        AndroidInAppPurchaseManager.Client.AddProduct(COINS60000);
        AndroidInAppPurchaseManager.Client.AddProduct(COINS150000);
        AndroidInAppPurchaseManager.Client.AddProduct(COINS500000);

        AndroidInAppPurchaseManager.Client.AddProduct(VEHICLE_MINIFJ);
        AndroidInAppPurchaseManager.Client.AddProduct(VEHICLE_WORMINATOR);
        AndroidInAppPurchaseManager.Client.AddProduct(VEHICLE_CHAMPDRAGSTER);
        AndroidInAppPurchaseManager.Client.AddProduct(VEHICLE_ROCKCREEPER);
        AndroidInAppPurchaseManager.Client.AddProduct(VEHICLE_DIRTRACER);
        AndroidInAppPurchaseManager.Client.AddProduct(VEHICLE_LOCOMOTRUX);
        AndroidInAppPurchaseManager.Client.AddProduct(VEHICLE_MADBEAST);
        AndroidInAppPurchaseManager.Client.AddProduct(VEHICLE_RETRORALLY);
        AndroidInAppPurchaseManager.Client.AddProduct(VEHICLE_RAPTOR);
        AndroidInAppPurchaseManager.Client.AddProduct(VEHICLE_MOTORONAXLE);
        AndroidInAppPurchaseManager.Client.AddProduct(VEHICLE_BASILISK);
        AndroidInAppPurchaseManager.Client.AddProduct(VEHICLE_MUDBOGGER);
        AndroidInAppPurchaseManager.Client.AddProduct(VEHICLE_SWAMPBUGGY);

        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;

        // The key sent to LoadStore is built by concatenation: the two string pieces, then key,
        // which as an int is inserted as its decimal text, then the third string. Changing any
        // piece or the number changes what the billing client receives.
        string publicKeyBase64 = "YOUR_LICENSE_KEY_PART_1" + string.Empty +
        "YOUR_LICENSE_KEY_PART_2";
        int key = 6;
        string testObfuscated = "YOUR_LICENSE_KEY_PART_3";

        AndroidInAppPurchaseManager.Client.LoadStore(publicKeyBase64 + string.Empty + key + string.Empty + testObfuscated);
        // This records that setup was started, not that the store connected. isInited reports the
        // connection.
        hasInitialized = true;
	}
	
	/// <summary>
	/// Starts a store purchase. The outcome arrives later through OnProductPurchased, not as a
	/// return value.
	/// </summary>
	public void purchase(string SKU) {
		AndroidInAppPurchaseManager.Client.Purchase(SKU);
	}
	
	/// <summary>
	/// The result arrives through OnProductConsumed, and coins are credited only there.
	/// </summary>
	public void consume(string SKU) {
		AndroidInAppPurchaseManager.Client.Consume(SKU);
	}
	
	public bool isInited {
		get {
			return _isInited;
		}
	}
	
    /// <summary>
    /// Runs only after a successful purchase. Coin packs are not credited here but sent to consume,
    /// which adds the coins once OnProductConsumed succeeds. Each vehicle SKU unlocks its car in
    /// GarageManager and also calls PlayerData.SetAdRemoved, so buying any vehicle also sets the
    /// ad-removal state. A SKU with no case falls through with no effect.
    /// </summary>
    void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
    {
        Debug.Log("Process Purchased unconsumable Product");
        switch (purchase.SKU)
        {
            case COINS10000:
                consume(purchase.SKU);
                break;
            case COINS60000:
                consume(purchase.SKU);
                break;
            case COINS150000:
                consume(purchase.SKU);
                break;
            case COINS500000:
                consume(purchase.SKU);
                break;

            case VEHICLE_MINIFJ:
                GarageManager.instance.UnlockCar(VehicleType.MiniFJ);
                PlayerData.SetAdRemoved();
                break;

            case VEHICLE_WORMINATOR:
                GarageManager.instance.UnlockCar(VehicleType.Worminator);
                PlayerData.SetAdRemoved();
                break;

            case VEHICLE_CHAMPDRAGSTER:
                GarageManager.instance.UnlockCar(VehicleType.ChampDragster);
                PlayerData.SetAdRemoved();
                break;

            case VEHICLE_ROCKCREEPER:
                GarageManager.instance.UnlockCar(VehicleType.RockCreeper);
                PlayerData.SetAdRemoved();
                break;

            case VEHICLE_DIRTRACER:
                GarageManager.instance.UnlockCar(VehicleType.DirtRacer);
                PlayerData.SetAdRemoved();
                break;

            case VEHICLE_LOCOMOTRUX:
                GarageManager.instance.UnlockCar(VehicleType.Locomotrux);
                PlayerData.SetAdRemoved();
                break;
            case VEHICLE_MADBEAST:
                GarageManager.instance.UnlockCar(VehicleType.MadBeast);
                PlayerData.SetAdRemoved();
                break;

            case VEHICLE_RETRORALLY:
                GarageManager.instance.UnlockCar(VehicleType.RetroRally);
                PlayerData.SetAdRemoved();
                break;

            case VEHICLE_RAPTOR:
                GarageManager.instance.UnlockCar(VehicleType.Raptor);
                PlayerData.SetAdRemoved();
                break;

            case VEHICLE_MOTORONAXLE:
                GarageManager.instance.UnlockCar(VehicleType.MotorOnAxle);
                PlayerData.SetAdRemoved();
                break;

            case VEHICLE_BASILISK:
                GarageManager.instance.UnlockCar(VehicleType.Basilisk);
                PlayerData.SetAdRemoved();
                break;

            case VEHICLE_MUDBOGGER:
                GarageManager.instance.UnlockCar(VehicleType.MudBogger);
                PlayerData.SetAdRemoved();
                break;

            case VEHICLE_SWAMPBUGGY:
                GarageManager.instance.UnlockCar(VehicleType.SwampBuggy);
                PlayerData.SetAdRemoved();
                break;

        }
    }

    /// <summary>
    /// In the Garage scene the SKU goes to GarageManager.UpdatePurchase and the switch is skipped,
    /// so crediting there depends on GarageManager. In any other scene the pack amount is added to
    /// PlayerData.coins: coins 2500 plus COINS60000 gives SetCoins(62500). The scene check compares
    /// the loaded level name exactly.
    /// </summary>
    void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase)
    {       
        Debug.Log("Consuming consumable Product");
        if (Application.loadedLevelName == "Garage")
        {
            GarageManager.instance.UpdatePurchase(purchase.SKU);
        }
        else
        {
            switch (purchase.SKU)
            {
                case COINS10000:
                    PlayerData.SetCoins(PlayerData.coins + 10000);
                    break;
                case COINS60000:
                    PlayerData.SetCoins(PlayerData.coins + 60000);
                    break;
                case COINS150000:
                    PlayerData.SetCoins(PlayerData.coins + 150000);
                    break;
                case COINS500000:
                    PlayerData.SetCoins(PlayerData.coins + 500000);
                    break;
            }
        }
    }

    /// <summary>
    /// The display name is chosen before success is checked, but msg is shown only on success. For
    /// COINS150000, msg becomes "150.000 Coins successfully purchased!" followed by the delivery
    /// notice. A SKU with no case leaves prod empty, so the message begins with " successfully".
    /// </summary>
    void OnProductPurchased(BillingResult result)
    {
        string msg = string.Empty;
        string prod = string.Empty;
        switch (result.purchase.SKU)
        {
            case COINS10000:
                prod = "10.000 Coins";
                break;
            case COINS60000:
                prod = "60.000 Coins";
                break;
            case COINS150000:
                prod = "150.000 Coins";
                break;
            case COINS500000:
                prod = "500.000 Coins";
                break;

            case VEHICLE_MINIFJ:
                prod = "Pathfinder";
                break;
            case VEHICLE_WORMINATOR:
                prod = "Worminator";
                break;
            case VEHICLE_CHAMPDRAGSTER:
                prod = "Champ Dragster";
                break;
            case VEHICLE_ROCKCREEPER:
                prod = "Rock Creeper";
                break;
            case VEHICLE_DIRTRACER:
                prod = "Dirt Racer";
                break;
            case VEHICLE_LOCOMOTRUX:
                prod = "Locomotrux";
                break;
            case VEHICLE_MADBEAST:
                prod = "Mad Beast";
                break;
            case VEHICLE_RETRORALLY:
                prod = "Retro Rally";
                break;
            case VEHICLE_RAPTOR:
                prod = "Raptor";
                break;
            case VEHICLE_MOTORONAXLE:
                prod = "Motor On Axle";
                break;
            case VEHICLE_BASILISK:
                prod = "Basilisk";
                break;
            case VEHICLE_MUDBOGGER:
                prod = "Mud Bogger";
                break;
            case VEHICLE_SWAMPBUGGY:
                prod = "Swamp Buggy";
                break;
        }

        msg = prod + " successfully purchased!\nPlease wait, the order is being delivered.";
        // The message is shown first, then the purchase is processed, so the player sees the
        // notice before any consume round-trip.
        if (result.isSuccess)
        {
            AndroidMessage.Create("Product Purchased", msg);
            OnProcessingPurchasedProduct(result.purchase);
        }
        else if(result.response == 7)
        {
            // With response code 7 the purchase is handled as restored. A vehicle SKU unlocks its
            // car again and shows a per-vehicle message; this chain does not call
            // PlayerData.SetAdRemoved. Every other SKU falls to the final else.
            if (result.purchase.SKU == VEHICLE_MINIFJ)
            {
                GarageManager.instance.UnlockCar(VehicleType.MiniFJ);
                AndroidMessage.Create("Ooh Yeah!", "Your Pathfinder purchase is restored!");
            }
            else if (result.purchase.SKU == VEHICLE_WORMINATOR)
            {
                GarageManager.instance.UnlockCar(VehicleType.Worminator);
                AndroidMessage.Create("Ooh Yeah!", "Your Worminator purchase is restored!");
            }
            else if (result.purchase.SKU == VEHICLE_CHAMPDRAGSTER)
            {
                GarageManager.instance.UnlockCar(VehicleType.ChampDragster);
                AndroidMessage.Create("Ooh Yeah!", "Your Champ Dragster purchase is restored!");
            }
            else if (result.purchase.SKU == VEHICLE_ROCKCREEPER)
            {
                GarageManager.instance.UnlockCar(VehicleType.RockCreeper);
                AndroidMessage.Create("Ooh Yeah!", "Your Rock Creeper purchase is restored!");
            }
            else if (result.purchase.SKU == VEHICLE_DIRTRACER)
            {
                GarageManager.instance.UnlockCar(VehicleType.DirtRacer);
                AndroidMessage.Create("Ooh Yeah!", "Your Dirt Racer purchase is restored!");
            }
            else if (result.purchase.SKU == VEHICLE_LOCOMOTRUX)
            {
                GarageManager.instance.UnlockCar(VehicleType.Locomotrux);
                AndroidMessage.Create("Ooh Yeah!", "Your Locomotrux purchase is restored!");
            }
            else if (result.purchase.SKU == VEHICLE_MADBEAST)
            {
                GarageManager.instance.UnlockCar(VehicleType.MadBeast);
                AndroidMessage.Create("Ooh Yeah!", "Your Mad Beast purchase is restored!");
            }
            else if (result.purchase.SKU == VEHICLE_RETRORALLY)
            {
                GarageManager.instance.UnlockCar(VehicleType.RetroRally);
                AndroidMessage.Create("Ooh Yeah!", "Your Retro Rally purchase is restored!");
            }
            else if (result.purchase.SKU == VEHICLE_RAPTOR)
            {
                GarageManager.instance.UnlockCar(VehicleType.Raptor);
                AndroidMessage.Create("Ooh Yeah!", "Your Raptor purchase is restored!");
            }
            else if (result.purchase.SKU == VEHICLE_MOTORONAXLE)
            {
                GarageManager.instance.UnlockCar(VehicleType.MotorOnAxle);
                AndroidMessage.Create("Ooh Yeah!", "Your Motor On Axle purchase is restored!");
            }
            else if (result.purchase.SKU == VEHICLE_BASILISK)
            {
                GarageManager.instance.UnlockCar(VehicleType.Basilisk);
                AndroidMessage.Create("Ooh Yeah!", "Your Basilisk purchase is restored!");
            }
            else if (result.purchase.SKU == VEHICLE_MUDBOGGER)
            {
                GarageManager.instance.UnlockCar(VehicleType.MudBogger);
                AndroidMessage.Create("Ooh Yeah!", "Your Mud Bogger purchase is restored!");
            }
            else if (result.purchase.SKU == VEHICLE_SWAMPBUGGY)
            {
                GarageManager.instance.UnlockCar(VehicleType.SwampBuggy);
                AndroidMessage.Create("Ooh Yeah!", "Your Swamp Buggy purchase is restored!");
            }
            else
            {
                // Coin packs and unknown SKUs reach here. Consuming them lets a coin pack be
                // credited later through OnProductConsumed.
                consume(result.purchase.SKU);
                AndroidMessage.Create("Ooh Yeah!", "Your purchase is restored!");
            }
        }
        else
        {
            // Any other failed response only shows a generic failure; nothing is unlocked or
            // consumed.
            AndroidMessage.Create("Oops!", "Purchase Failed");
        }
        // These logs run for every outcome, failures included, and read OriginalJson from
        // result.purchase.
        Debug.Log("Purchased Response: " + result.response+ " "+ result.message);
        Debug.Log(result.purchase.OriginalJson);
        
    }
    

    /// <summary>
    /// Second half of a coin purchase. The thank-you message and crediting happen only when the
    /// consume succeeds; on failure nothing is credited and the player is asked to contact support.
    /// </summary>
    void OnProductConsumed(BillingResult result) {
        if (result.isSuccess)
        {
            AndroidMessage.Create("Thanks for the purchase", "Product delivered succesfully!");
            OnProcessingConsumeProduct(result.purchase);
            
        }
        else
        {
            AndroidMessage.Create("Response", "Product failed to deliver, please contact us at support@studio.example");
        }
        
        Debug.Log("Consume Response: " + result.response + " " + result.message);
    }

    /// <summary>
    /// Unsubscribes itself first, so the setup result is handled once. On success it requests
    /// product details and then subscribes the retrieval handler. On failure no retrieval is
    /// requested, so isInited stays false.
    /// </summary>
    void OnBillingConnected(BillingResult result) {
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;		 		
 
        if(result.isSuccess) {
            // Store connection is Successful. Next we loading product and customer purchasing details
			AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
        }
        
        Debug.Log("Connection Response: " + result.response + " " + result.message);
    }
    
    /// <summary>
    /// Also unsubscribes itself on entry. On success it sets the static ready flag, then adds one
    /// StoreProduct per inventory product: three returned products add three entries, logged as
    /// indexes 0 to 2. It writes through the instance property, not through this object directly.
    /// On failure storeProduct is left unchanged and isInited stays false.
    /// </summary>
    void OnRetrieveProductsFinised(BillingResult result) {
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
		if(result.isSuccess) {
			_isInited = true;
			
			Debug.Log("Products Retrieved! : " + AndroidInAppPurchaseManager.Instance.Inventory.Products.Count);
			for (int i = 0; i < AndroidInAppPurchaseManager.Instance.Inventory.Products.Count; i++ ) {
				var storeProducts = new StoreProduct();
				storeProducts.sku = AndroidInAppPurchaseManager.Instance.Inventory.Products[i].SKU;
				storeProducts.price = AndroidInAppPurchaseManager.Instance.Inventory.Products[i].LocalizedPrice;
				instance.storeProduct.Add(storeProducts);
				Debug.Log("Product["+i+"] : "+ storeProducts.sku);
				Debug.Log("Price["+i+"] : "+ storeProducts.price);
				Debug.Log("Symbol : "+ AndroidInAppPurchaseManager.Instance.Inventory.Products[i].PriceCurrencyCode);
                Debug.Log("JSON : " + AndroidInAppPurchaseManager.Instance.Inventory.Products[i].OriginalJson);
			}
		} else {
            Debug.Log("Products Failed to Retrieve!");
		}
    }
}
