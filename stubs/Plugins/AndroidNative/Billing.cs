// Stand-in of the Android Native plug-in's Google Play billing (a billing service): setup succeeds,
// and every purchase answers unpaid. Only a test's own call to AnswerNextPurchasePaid makes the next
// purchase answer paid. Written from the calls in src/, not from the plug-in's sources.
using System;
using SA.Common.Models;
using SA.Common.Pattern;
using UnityEngine;

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class BillingResult : Result
{
	public GooglePurchaseTemplate Purchase;
}

public class AndroidInAppPurchaseManager : Singleton<AndroidInAppPurchaseManager>
{
	public static event Action<BillingResult> ActionBillingSetupFinished, ActionRetrieveProducsFinished, ActionProductPurchased;
	static AndroidInAppPurchaseManager() { Host.Resetting += () => { ActionBillingSetupFinished = ActionRetrieveProducsFinished = ActionProductPurchased = null; }; }

	public static AndroidInAppPurchaseManager Client { get { return Instance; } }
	bool paid;

	public void Connect() { if (ActionBillingSetupFinished != null) ActionBillingSetupFinished(new BillingResult { IsSuccess = true }); }

	/// <summary>For tests only: the next purchase answers paid.</summary>
	public void AnswerNextPurchasePaid() { paid = true; }

	public void Purchase(string SKU)
	{
		var result = paid ? new BillingResult { IsSuccess = true, Purchase = new GooglePurchaseTemplate { SKU = SKU } }
			: new BillingResult { IsSuccess = false, message = "Not paid" };
		paid = false;
		Debug.Log("Billing: " + SKU + (result.IsSuccess ? " paid" : " not paid"));
		if (ActionProductPurchased != null) ActionProductPurchased(result);
	}
}
