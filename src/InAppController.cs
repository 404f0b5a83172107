/*
 * Handles in-app purchases and grants their rewards. PurchaseProduct marks a purchase in progress,
 * then either schedules a simulated success after dummyTestingTime seconds (testing mode) or hands
 * the identifier to OpenIABTest.instance. OnPurchaseSuccessful matches the identifier against the
 * static product strings, applies the reward to Game, refreshes the current screen's GUI, records
 * and saves that a purchase happened, and clears the in-progress flag. OnPurchaseFailed only logs
 * and clears that flag. Awake sets the static instance and turns testing off when
 * Game.isReadyForAppStore is true.
 */
using UnityEngine;
using SimpleJSON;
using UnityEngine.UI;

public class InAppController : MonoBehaviour {

    public static string coinPack1IAPIdentifier = "com.melbelix.games.royal.deluxe.slot.machine.free.coinpack1";
    public static string coinPack2IAPIdentifier = "com.melbelix.games.royal.deluxe.slot.machine.free.coinpack2";
    public static string coinPack3IAPIdentifier = "com.melbelix.games.royal.deluxe.slot.machine.free.coinpack3";
    public static string coinPack4IAPIdentifier = "com.melbelix.games.royal.deluxe.slot.machine.free.coinpack4";
    public static string coinPack5IAPIdentifier = "com.melbelix.games.royal.deluxe.slot.machine.free.coinpack5";
	public static string specialPack1 = "com.melbelix.games.royal.deluxe.slot.machine.free.specialcoinpack1";
    public static string unlockAllThemeIdentifier = "com.melbelix.games.royal.deluxe.slot.machine.free.unlockallthemes";
   
    internal static InAppController instance;

    bool purchaseUnderProcess = false;
    /// <summary>
    /// Becomes 1 after any successful purchase and is persisted under the "Has Done IAP" key.
    /// </summary>
    public static int hasDoneIap;
	void Awake()
	{
        instance = this;

     
        if (Game.isReadyForAppStore)
        {           
            isTesting = false;
        }
        else
        {
            print("Purchased Enable");
        }
	}
	void Start () {
        // The saved value wins; the field's current value is used only when no key is stored yet.
        hasDoneIap = PlayerPrefs.GetInt("Has Done IAP", hasDoneIap); 
	}   
   
    /// <summary>
    /// An identifier matching none of the branches grants nothing but still runs the bookkeeping
    /// below. For example, coinpack3 adds 80000 to Game.noOfCoinsLeft.
    /// </summary>
    internal void OnPurchaseSuccessful(string productIdentifier,string receipt,int quantity) {
      
        if (productIdentifier == unlockAllThemeIdentifier)
        {
            Game.isAllThemeUnlocked = 1;
        }else if (productIdentifier == coinPack1IAPIdentifier)
        {            
                Game.noOfCoinsLeft += 10000;            
        }
        else if (productIdentifier == coinPack2IAPIdentifier)
        {
            Game.noOfCoinsLeft += 30000;
        }
        else if (productIdentifier == coinPack3IAPIdentifier)
        {           
            Game.noOfCoinsLeft += 80000;           
        }
        else if (productIdentifier == coinPack4IAPIdentifier)
        {
            Game.noOfCoinsLeft += 250000;
        }
        else if (productIdentifier == coinPack5IAPIdentifier)
        {
            Game.noOfCoinsLeft += 550000;
        }
        UpdateGUI();

        hasDoneIap = 1;
        PlayerPrefs.SetInt("Has Done IAP", hasDoneIap);
        Game.SaveGameSettings();

        purchaseUnderProcess = false;

		if(isTesting){
			print("Dummy Purchase : " + currentDummyIdentifier + " Successful");
		}


        // Reloads the current scene only for the theme unlock, after every state change above has
        // been made.
        if (productIdentifier == unlockAllThemeIdentifier)
        {
            Application.LoadLevel(Application.loadedLevel);
        }

    }    

    internal void UpdateGUI()
    {
        // In any scene other than "Main Menu", GUIManager.instance must exist.
        if (Application.loadedLevelName == "Main Menu")
        {
            Debug.Log("hackyhack: call lobby");
            MainScreen.instance.UpdateGUI();
        }
        else {
            GUIManager.instance.UpdateGUI();
        }
    }   
    internal void OnPurchaseFailed(string error) {
        Debug.Log("purchase failed with error: " + error);
        purchaseUnderProcess = false;
    }

    /// <summary>
    /// Run by name through Invoke; it reads currentDummyIdentifier when it fires, so a second
    /// PurchaseProduct call within the delay replaces the pending identifier.
    /// </summary>
    void DummyPurchase()
    {
        OnPurchaseSuccessful(currentDummyIdentifier,string.Empty,1);
        
    }   
    
    /// <summary>
    /// Starts true; only Awake sets it to false.
    /// </summary>
    internal bool isTesting = true;
    float dummyTestingTime = 3;
    string currentDummyIdentifier = string.Empty;
    public void PurchaseProduct(string productIdentifier) {

		Debug.Log("hackyhack: PurchaseProduct function");
		Debug.Log("hackyhack: productid :"+productIdentifier);
        purchaseUnderProcess = true;

		if(isTesting){
			currentDummyIdentifier = productIdentifier;
			Invoke("DummyPurchase",dummyTestingTime);
		}else{
		  	OpenIABTest.instance.PurchaseProduct(productIdentifier);
		}
    }    

    void RemoveActivityView() {
    }
};
