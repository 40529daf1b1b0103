/*
 * Runs the coin store screen, and each offer button starts an in-app purchase through a
 * StoreScript added at runtime. Results come back through its events. unlock_all is saved as soon
 * as the purchase succeeds. Other offers are first consumed and are credited when the consume
 * event arrives. The Back button loads the scene name stored under "StoreSceneStack".
 */
using UnityEngine;

public class Store : MonoBehaviour
{
	public GameObject[] offers;
	
	private StoreScript storeScript;
	
	public TextMesh coinsText;
	
	// Use this for initialization
	void Start()
	{
		GameObject.Find("BackButton").GetComponent<DialogButton>().TouchDown_Click_Event += BackButton_OnClick;
		GameObject.Find("RestoreButton").SetActive(false);
	
		
		storeScript = transform.gameObject.AddComponent<StoreScript>();
		storeScript.SuccessfullPurchase_Event += StoreSuccessfullPurchaseEventListener;
		storeScript.SuccessfullConsume_Event += StoreSuccessfullConsumeListener;
		storeScript.ProductFailure_Event += StoreFailedListener;
		
		coinsText.text = PlayerPrefs.GetInt("UserCash") + "";
		
		
		for(int i = 0; i<offers.Length; i++)
		{
			offers[i].GetComponent<DialogButton>().TouchDown_Click_Event += OfferButton_OnClick;
		}
	}
	
	string ProductIdPrefix()
	{
		return AdNetworkID_Android.PACKAGE_NAME + ".";
	}
	
	void OfferButton_OnClick(GameObject sender)
	{
		string productId = string.Empty;
		// The button's Tagging value picks the product. Values below 5 map to offer plus that
		// number, so Tagging 3 gives offer3; 5 or more buys unlock_all.
		if(sender.GetComponent<DialogButton>().Tagging<5)
		{
			productId =  ProductIdPrefix() +"offer" + sender.GetComponent<DialogButton>().Tagging;
		}
		else
		{
			productId = ProductIdPrefix() + "unlock_all";
		}
		Debug.Log(productId+" Going For Purchase ");
		storeScript.PurchaseProduct(productId);
	}
	
	/// <summary>
	/// Uses the same coin amounts as the selection screen, but for unlock_all this loop writes
	/// Horse0 through Horse7.
	/// </summary>
	public void SaveProduct(string productId)
	{ 	Debug.Log("Done With Product Purchase... Saving " + productId);
		if(productId == ProductIdPrefix()+ "offer1")
		{
			PlayerPrefs.SetInt("UserCash", PlayerPrefs.GetInt("UserCash")+2000);
		}
		else if(productId == ProductIdPrefix()+ "offer2")
		{
			PlayerPrefs.SetInt("UserCash", PlayerPrefs.GetInt("UserCash")+5000);
		}
		else if(productId == ProductIdPrefix()+ "offer3")
		{
			PlayerPrefs.SetInt("UserCash", PlayerPrefs.GetInt("UserCash")+10000);
		}
		else if(productId == ProductIdPrefix()+ "offer4")
		{
			PlayerPrefs.SetInt("UserCash", PlayerPrefs.GetInt("UserCash")+15000);
		}
		else if(productId == ProductIdPrefix()+ "unlock_all")
		{
			for(int i=0;i<8;i++)
			{
			Debug.Log("Horse"+i);
			PlayerPrefs.SetInt("Horse"+i, 1);	
			}
		}
		PlayerPrefs.Save();
		
		coinsText.text = PlayerPrefs.GetInt("UserCash")+"";
		
		if(Application.platform == RuntimePlatform.Android
		   || Application.platform == RuntimePlatform.IPhonePlayer)
		{       
			FlurryAgent.Instance.logEvent("Unlock All Purchase");
		}
		Debug.Log(productId + " Successfully Purchased ");
	}
	
	/// <summary>
	/// The consume event for offer products arrives here, and only then are their coins credited.
	/// </summary>
	public void StoreSuccessfullConsumeListener(string productId)
	{
		SaveProduct(productId);
	}
	
	public void StoreFailedListener ()
	{ }
	
	public void StoreSuccessfullPurchaseEventListener(string productId)
	{
		if(productId == ProductIdPrefix()+ "unlock_all")
		{
			SaveProduct(productId);			
		}
		else
		{
			storeScript.consumeProduct(productId);
		}
	}
	
	void RestorekButton_OnClick(GameObject sender)
	{		
		storeScript.RestoreProduct();
	}
	
	void BackButton_OnClick(GameObject sender)
	{
		// Returns to the scene whose name was stored under this key.
		Application.LoadLevel(PlayerPrefs.GetString("StoreSceneStack"));
	}
}
