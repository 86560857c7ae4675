/*
 * Runs Google Play in-app billing: Start initializes GoogleIAB, subscribes to its events and
 * queries the inventory of allSkus five seconds later. A product is credited only when its consume
 * succeeds. A successful purchase is consumed at once, and the inventory query consumes any
 * purchases still owned, so both paths end in consumePurchaseSucceededEvent, which grants rewards
 * by product ID. The query also keeps the SKU details and saves each price in PlayerPrefs under
 * its product ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppPurchaseManager : MonoBehaviour {
	public static List<GoogleSkuInfo> storeProducts;
	public static string pricesArrayKey = "pricesArrayKey";
	// skus correspond to the product ids in the iTunes Connect portal and your Google Play Android Dev store
	public static string[] allSkus =  new string[] { "com.calvivia.pastrymania.stack", "com.calvivia.pastrymania.jar", "com.calvivia.pastrymania.basket", "com.calvivia.pastrymania.crate", "com.calvivia.pastrymania.chest", "com.calvivia.pastrymania.wagon", 
        "com.calvivia.pastrymania.500coins",
        "com.calvivia.pastrymania.275coins",
        "com.calvivia.pastrymania.500coins",
        "com.calvivia.pastrymania.1475coins"
	};
    
    public static List<string> prices = new List<string>();

    void Start () {

        // Each Start overwrites the array stored under pricesArrayKey with these three entries.
        string[] tempArray = { "1", "2", "3" };
        PlayerPrefsX.SetStringArray(pricesArrayKey, tempArray);

        // Replace the bit below with your Base64-encoded public key
		string base64EncodedPublicKey = "your public key from the Android developer portal here";
		base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init(base64EncodedPublicKey);
		
		// Listen to all events for illustration purposes
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		// initQueryInventory is called by name through Invoke, so renaming the method silently
		// breaks this delayed call.
		Invoke("initQueryInventory", 5f);

    }
	
	void initQueryInventory()
	{
		GoogleIAB.queryInventory(allSkus);
	}
	
	void billingSupportedEvent() {
		Debug.Log("Renlatia billingSupportedEvent");
	}
	void billingNotSupportedEvent( string error ) {
		Debug.Log( "Renlatia billingNotSupportedEvent: " + error );
	}
	void purchaseSucceededEvent( GooglePurchase purchase ) {
		Debug.Log( "Renlatia purchased Item=" + purchase.productId);
        GoogleIAB.consumeProduct(purchase.productId);
		// Records a successful purchase in analytics; coins are granted later, when the consume
		// succeeds.
		InitializeParseUser.storeAnlyticsData("paidS");
	}
	void purchaseFailedEvent( string error, int response ) {
		Debug.Log( "purchaseFailedEvent: " + error + ", response: " + response);
		// The response code is appended to the analytics tag, so response 7 gives "paidF7".
		// Re-querying the inventory then consumes anything still owned.
		InitializeParseUser.storeAnlyticsData("paidF"+response);
		GoogleIAB.queryInventory(allSkus);
	}
	
	void queryInventoryFailedEvent( string error ) {
	}
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus ) {
		storeProducts = skus;
        //This is to consume which are all remain not consumed
		foreach (GooglePurchase p in purchases)
        {
            // Consuming leftover purchases fires consumePurchaseSucceededEvent for each one, so
            // their rewards are granted there as well.
            GoogleIAB.consumeProduct(p.productId);
        }

        //This is to store prices
		foreach(GoogleSkuInfo si in skus)
        {
            PlayerPrefs.SetString(si.productId, si.price);
        }
	}

	void consumePurchaseSucceededEvent( GooglePurchase purchase ) {
		// Rewards are chosen by position in allSkus, so reordering that array changes what each
		// product grants. Indices 2, 4, 7 and 9 also store the current time under
		// PURCHASE_UNLIMITEDLIVES, add 5 lives and set "Limit" to 2 or 24. The ID at index 6 also
		// appears at index 8. It earns 500 coins through the first branch in the InGame scene,
		// through the second in LevelSelection, and in no other scene.
		if(purchase.productId == allSkus[0]){StoreManager.AddCoins (25);}
		else if(purchase.productId == allSkus[1]){StoreManager.AddCoins (135);}
		else if(purchase.productId == allSkus[2]){StoreManager.AddCoins (275); PlayerPrefs.SetString(StoreManager.PURCHASE_UNLIMITEDLIVES,System.DateTime.Now.ToString()); CountTimer.Instance.AddLives(5); PlayerPrefs.SetFloat("Limit",2f);}
		else if(purchase.productId == allSkus[3]){StoreManager.AddCoins (575);}
		else if(purchase.productId == allSkus[4]){StoreManager.AddCoins (1475); PlayerPrefs.SetString(StoreManager.PURCHASE_UNLIMITEDLIVES,System.DateTime.Now.ToString()); CountTimer.Instance.AddLives(5); PlayerPrefs.SetFloat("Limit",24f);}
		else if(purchase.productId == allSkus[5]){StoreManager.AddCoins (3125);}
		else if (purchase.productId == allSkus [6] && Application.loadedLevelName == "InGame") {StoreManager.AddCoins (500); }
        else if (purchase.productId == allSkus[7]) { StoreManager.AddCoins(275); PlayerPrefs.SetString(StoreManager.PURCHASE_UNLIMITEDLIVES, System.DateTime.Now.ToString()); CountTimer.Instance.AddLives(5); PlayerPrefs.SetFloat("Limit", 2f); }
        else if (purchase.productId == allSkus[8] && Application.loadedLevelName == "LevelSelection") { StoreManager.AddCoins(500); }
		else if (purchase.productId == allSkus [9]) {StoreManager.AddCoins (1475); PlayerPrefs.SetString(StoreManager.PURCHASE_UNLIMITEDLIVES,System.DateTime.Now.ToString()); CountTimer.Instance.AddLives(5); PlayerPrefs.SetFloat("Limit",24f);}
        
		if (Application.loadedLevelName == "InGame") {
		} else if (Application.loadedLevelName == "LevelSelection") {
			// In LevelSelection the purchase panel is closed unless the discount offer is showing.
			if (TargetBoard.DIscountShowing == false) {
				onMouseDownFun.LS_PUR_CLOSE ();
			}
		}
		// Any consumed purchase, whatever the product, sets NoAdsDone to "true".
		PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		InitializeParseUser.storeAnlyticsData("paidConsume");
		Debug.Log ("Renlatia mycoins after purchase=" + StoreManager.SHOWCOINS ());

        if (GameConfigs2015.myPurchases != null)
        {
            // Counts purchases per level under "L" plus the current level, such as "L12", and
            // overall under "PTotal", then saves asynchronously.
            GameConfigs2015.myPurchases.Increment("L" + BalaLevelParserXML.currentLevel);
            GameConfigs2015.myPurchases.Increment("PTotal");

            GameConfigs2015.myPurchases.SaveAsync();
        }

	}
	
	void consumePurchaseFailedEvent( string error )
    {
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
}
