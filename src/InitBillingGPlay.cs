/*
 * Starts the Google Play services connection and the in-app billing client on Start. Each handler
 * is subscribed before its connect call so that the result is not missed.
 */
using UnityEngine;


public class InitBillingGPlay : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	 GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
     SA.Common.Pattern.Singleton<GooglePlayConnection>.Instance.connect();
	

	AndroidInAppPurchaseManager.ActionBillingSetupFinished += ActionBillingSetupFinished;
     AndroidInAppPurchaseManager.Client.Connect();
	
	}
	
	
	
	void ActionConnectionResultReceived(GooglePlayConnectionResult result) {
         if(result.IsSuccess) {
            
         } else {
           
         }
     }
	 
	 void ActionBillingSetupFinished(BillingResult res) {
         // The handler unsubscribes itself, so it handles only one billing setup result.
         AndroidInAppPurchaseManager.ActionBillingSetupFinished -= ActionBillingSetupFinished;
    }
	
	
}
