/*
 * Connects to Android in-app billing at start and, once setup finishes, listens for purchase
 * results. Each successful purchase is matched by its SKU string and turned into saved rewards: a
 * V$ top-up added to "EarnedVDollar" and the flags "UnFuel", "purchsd" and "noAds". A confirmation
 * dialog is shown for each. The public button methods start a purchase by SKU. Update closes the
 * in-app panel on Escape in two city scenes, and hides the upgrade popup in "Menu 1" once
 * "purchsd" is 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GoogleBilling : MonoBehaviour {

	public GameObject PanelInApp,popUpgrade;

	public Pause pause;

	public bool inAppCalled;

	bool stuntPark;

	public int back = 2;

	void Start () {
		// The handler is subscribed before Connect so it is already in place when billing setup
		// completes.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += ActionBillingSetupFinished;
		AndroidInAppPurchaseManager.Client.Connect();
	}

	void Update (){
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Escape closes the in-app panel only in these two scenes; in any other scene the key
			// is ignored here.
			if (SceneManager.GetActiveScene ().name == "Scene4City" || SceneManager.GetActiveScene ().name == "Scene7City2") {
				if (PanelInApp.activeSelf)
					PanelInApp.SetActive (false);
			}
		}

		//popUpgrade
		if (SceneManager.GetActiveScene ().name == "Menu 1" && PlayerPrefs.GetInt ("purchsd") == 1 && popUpgrade.activeSelf) {
			// This check runs every frame, so the popup is hidden on the first frame after a
			// purchase sets "purchsd".
			popUpgrade.SetActive (false);
		}
	}

	/// <summary>
	/// Only this method sets inAppCalled; setBack0 changes back but leaves inAppCalled as it is.
	/// </summary>
	public void setBack1(){
		back = 1;
		inAppCalled = true;
	}

	public void setBack0(){
		back = 0;
	}

	/// <summary>
	/// Removes itself so setup handling runs only once, then hooks product retrieval and purchase
	/// events; purchase events raised before this point reach no handler here.
	/// </summary>
	void ActionBillingSetupFinished(BillingResult res) {
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= ActionBillingSetupFinished;
		
		
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetriveProductsFinised;
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
	}

	/// <summary>
	/// Removes itself after the first retrieval result, which is otherwise left unused.
	/// </summary>
	static void OnRetriveProductsFinised(BillingResult result) {
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinised;
	}
	
	static void OnProductPurchased(BillingResult result) {
		// Failed or cancelled results grant nothing and show nothing.
		if (result.IsSuccess) {
			OnProcessingPurchasedProduct(result.Purchase);
		}
	}

	static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {

		// An unknown SKU matches no case and changes nothing. Amounts are added to the stored
		// balance, for example 5000 plus "2lac_vd" gives 35000.
		switch (purchase.SKU) {
			case "stuntparkticket":
			PlayerPrefs.SetInt ("UnFuel", 1);
			PlayerPrefs.SetInt ("purchsd", 1);	
			PlayerPrefs.SetInt ("noAds", 1);	
			AndroidMessage.Create("Congratulations!", "StuntPark + Unlimited Fuel + NoAds");
			Debug.Log ("Purchased Stunt");
			// Only the stunt park ticket loads a scene, sending the player straight to
			// "Scene4City".
			Application.LoadLevel("Scene4City");
			break;
			case "1lac_vd":
			PlayerPrefs.SetInt ("EarnedVDollar", PlayerPrefs.GetInt ("EarnedVDollar") + 7500);
			PlayerPrefs.SetInt ("UnFuel", 1);
			PlayerPrefs.SetInt ("purchsd", 1);	
			PlayerPrefs.SetInt ("noAds", 1);
			AndroidMessage.Create("Congratulations!", "You Have now 7,500 V$ added + StuntPark + Unlimited Fuel + NoAds");
			break;
			case "2lac_vd":
			PlayerPrefs.SetInt ("EarnedVDollar", PlayerPrefs.GetInt ("EarnedVDollar") + 30000);
			PlayerPrefs.SetInt ("UnFuel", 1);
			PlayerPrefs.SetInt ("purchsd", 1);	
			PlayerPrefs.SetInt ("noAds", 1);
			AndroidMessage.Create("Congratulations!", "You Have now 30,000 V$ added + StuntPark + Unlimited Fuel + NoAds");
			break;
			case "3lac_vd":
			PlayerPrefs.SetInt ("EarnedVDollar", PlayerPrefs.GetInt ("EarnedVDollar") + 75000);
			PlayerPrefs.SetInt ("UnFuel", 1);
			PlayerPrefs.SetInt ("purchsd", 1);	
			PlayerPrefs.SetInt ("noAds", 1);
			AndroidMessage.Create("Congratulations!", "You Have now 75,000 V$ added + StuntPark + Unlimited Fuel + NoAds");
			break;
			case "4lac_vd":
			PlayerPrefs.SetInt ("EarnedVDollar", PlayerPrefs.GetInt ("EarnedVDollar") + 175000);
			PlayerPrefs.SetInt ("UnFuel", 1);
			PlayerPrefs.SetInt ("purchsd", 1);	
			PlayerPrefs.SetInt ("noAds", 1);
			AndroidMessage.Create("Congratulations!", "You Have now 175,000 V$ added + StuntPark + Unlimited Fuel + NoAds");
			break;
			case "10lac_vd_no_ad":
			PlayerPrefs.SetInt ("EarnedVDollar", PlayerPrefs.GetInt ("EarnedVDollar") + 500000);
			PlayerPrefs.SetInt ("purchsd", 1);	
			PlayerPrefs.SetInt ("noAds", 1);
			PlayerPrefs.SetInt ("UnFuel", 1);
			AndroidMessage.Create("Congratulations!", "You Have now 500,000 V$ added, now you can use it to unlock things + StuntPark + Unlimited Fuel + NoAds");
			break;
		}
	}

	/// <summary>
	/// Button method names differ from the SKUs they buy: purchase2d buys "1lac_vd", which grants
	/// 7,500 V$.
	/// </summary>
	public void purchase2d(){
		AndroidInAppPurchaseManager.Instance.Purchase("1lac_vd");
	}

	public void purchase5d(){
		AndroidInAppPurchaseManager.Instance.Purchase("2lac_vd");
	}

	public void purchase10d(){
		AndroidInAppPurchaseManager.Instance.Purchase("3lac_vd");
	}

	public void purchase20d(){
		AndroidInAppPurchaseManager.Instance.Purchase("4lac_vd");
	}

	public void purchase50d(){
		AndroidInAppPurchaseManager.Instance.Purchase("10lac_vd_no_ad");
	}

	public void StuntParkTicket()
	{
		AndroidInAppPurchaseManager.Instance.Purchase("stuntparkticket");
	}
}
