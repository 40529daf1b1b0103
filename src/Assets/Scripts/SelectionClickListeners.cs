/*
 * Drives the horse-selection screen. The left and right buttons step StaticVariables.HorseID
 * through 1 to 4 and wrap around at the ends. Each step refreshes the buy box, then the horse
 * texture and name label, then the banner, buy button and strength panels. Ownership is kept in
 * PlayerPrefs under "Horse" plus the ID, and coins under "UserCash"; a purchase with coins
 * subtracts the price and re-runs CheckForUnlocked. A StoreScript added at start sends in-app
 * purchase results back here, where they add coins or mark every horse as owned.
 */
using UnityEngine;

public class SelectionClickListeners : MonoBehaviour
{
	/// <summary>
	/// Awake takes this from HudCamera, and Start replaces it with the one on Main Camera, so later
	/// calls use the Main Camera instance.
	/// </summary>
	private AudioScript mAudioScript;
	public GameObject NextButton, BackButton, LeftButton, RightButton;
	public GameObject buttons ;
	
	
	public GameObject SwiftName;
	public GameObject BlackwindName;
	public GameObject CrispName;
	public GameObject AjaxName;
	/// <summary>
	/// First child of this object, taken in Start; UpdateTexture swaps the main texture of its
	/// material.
	/// </summary>
	GameObject playerComponent_textured;
	public GameObject Locked_banner;
	
	public GameObject BuyScreen;
	public GameObject Horse2BuyBox;
	public GameObject Horse3BuyBox;
	public GameObject Horse4BuyBox;
	public GameObject TouchArea;
	public GameObject buybutton ;
	
	public GameObject strength ;
	public GameObject jump ;
	
	
	public TextMesh UserCash;
	
	
	/// <summary>
	/// Sets the selection to horse 1 each time the scene loads, so the banner and buy button start
	/// hidden. HorseID must be set before CheckForUnlocked runs, because that method reads it.
	/// </summary>
	void Awake()
	{ mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		StaticVariables.HorseID = 1;
		
		 CheckForUnlocked();
		
		mAudioScript.playMusic(-1);}

	
	public void UpdateCash()
	{
		// A missing key shows 0.
		UserCash.text = PlayerPrefs.GetInt("UserCash", 0)+"";
	}
	
	
	void DisableButtons()
	{ buttons.SetActive(false);
	}
	
	/// <summary>
	/// Horse 1 counts as always owned and hides the banner, buy button and strength panel. For
	/// horses 2 to 4, a stored value of 1 hides the banner, buy button and the first child of that
	/// horse's buy box; any other value shows them. Strength is shown for every horse except 1. An
	/// ID outside 1 to 4 leaves everything unchanged.
	/// </summary>
	void CheckForUnlocked()
	{
		print(StaticVariables.HorseID);
		
		if(StaticVariables.HorseID == 1)
		{ print("h 1");
			Locked_banner.SetActive(false);
			buybutton.SetActive(false);
			strength.SetActive(false);
		}else if(StaticVariables.HorseID == 2)
		{ print("h 2");
			
			if(PlayerPrefs.GetInt("Horse"+StaticVariables.HorseID,0) == 1)
			{ print("h 2 1");
				print("entered 2");
				strength.SetActive(true);
				buybutton.SetActive(false);
				Horse2BuyBox.transform.GetChild(0).gameObject.SetActive(false);
				Locked_banner.SetActive(false);
				
			}else
			{ print("h 2 2");
				strength.SetActive(true);
				buybutton.SetActive(true);
				Locked_banner.SetActive(true);
				Horse2BuyBox.transform.GetChild(0).gameObject.SetActive(true);
			}
		}else if(StaticVariables.HorseID == 3)
		{
			
			if(PlayerPrefs.GetInt("Horse"+StaticVariables.HorseID,0) == 1)
			{ print("h 3 1");
				strength.SetActive(true);
				buybutton.SetActive(false);
				Horse3BuyBox.transform.GetChild(0).gameObject.SetActive(false);
				Locked_banner.SetActive(false);
			}else
			{ print("h 3 2");
				strength.SetActive(true);
				buybutton.SetActive(true);
				Horse3BuyBox.transform.GetChild(0).gameObject.SetActive(true);
				Locked_banner.SetActive(true);
			}
		}else if(StaticVariables.HorseID == 4)
		{
			
			if(PlayerPrefs.GetInt("Horse"+StaticVariables.HorseID,0) == 1)
			{ print("h 4 1");
				strength.SetActive(true);
				buybutton.SetActive(false);
				Horse4BuyBox.transform.GetChild(0).gameObject.SetActive(false);
				Locked_banner.SetActive(false);
			}else
			{ print("h 4 2");
				strength.SetActive(true);
				buybutton.SetActive(true);
				Horse4BuyBox.transform.GetChild(0).gameObject.SetActive(true);
				Locked_banner.SetActive(true);
			}
		}
		
		
	}
	
	// Use this for initialization
	void Start()
	{
		playerComponent_textured = transform.GetChild(0).gameObject;
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		
		LeftButton.GetComponent<DialogButton>().TouchDown_Click_Event += LeftDownClickListener;
		RightButton.GetComponent<DialogButton>().TouchDown_Click_Event += RightDownClickListener;
		NextButton.GetComponent<DialogButton>().TouchDown_Click_Event += NextDownClickListener;
		BackButton.GetComponent<DialogButton>().TouchDown_Click_Event += BackDownClickListener;
		buybutton.GetComponent<DialogButton>().TouchDown_Click_Event += BuyButtonClickListener;
		
		UpdateCash();
		AdMob.showInterstitial(); 
		
		// The store component is created at runtime, and its purchase and failure events call back
		// into this class.
		storeScript = transform.gameObject.AddComponent<StoreScript>();	
		storeScript.SuccessfullPurchase_Event += StoreSuccessfullPurchaseEventListener;
		storeScript.ProductFailure_Event += StoreFailedListener;
	}
	
	
	/// <summary>
	/// The price depends on which buy box is active, and checkhorse keeps that in step with
	/// HorseID: 20000, 40000 or 60000 coins. If there are too few coins, nothing happens. Example:
	/// 45000 coins with horse 3 selected marks Horse3 as owned and leaves 5000.
	/// </summary>
	void BuyButtonClickListener (GameObject sender)
	{
		if(Horse2BuyBox.activeSelf==true)
		{
			if(PlayerPrefs.GetInt("UserCash",0)>=20000)
			{ print("Entering 1");
				PlayerPrefs.SetInt("Horse"+StaticVariables.HorseID,1);
				CheckOut(20000);}
		}
		
		if(Horse4BuyBox.activeSelf==true)
		{
			if(PlayerPrefs.GetInt("UserCash",0)>=60000)
			{  
				PlayerPrefs.SetInt("Horse"+StaticVariables.HorseID,1);
				CheckOut(60000);}
		}
		
		if(Horse3BuyBox.activeSelf==true)
		{
			if(PlayerPrefs.GetInt("UserCash",0)>=40000)
			{
				PlayerPrefs.SetInt("Horse"+StaticVariables.HorseID,1);
				CheckOut(40000);
			}
		}
		
	}
	
	
	
	/// <summary>
	/// Subtracts without checking the balance, because callers check it first. It then refreshes
	/// the lock panels and the coin label.
	/// </summary>
	public void CheckOut(int Price){
		int amount	= PlayerPrefs.GetInt("UserCash",0);
		PlayerPrefs.SetInt("UserCash",amount-Price);
		CheckForUnlocked();
		UpdateCash(); 	}
	
	
	/// <summary>
	/// Activates only the buy box that matches HorseID; horse 1 has no box, so all three are
	/// hidden.
	/// </summary>
	void checkhorse()
	{
		if(StaticVariables.HorseID ==2){
			Horse3BuyBox.SetActive(false);
			Horse4BuyBox.SetActive(false);
			Horse2BuyBox.SetActive(true);
		}
		else if(StaticVariables.HorseID==3)
		{
			Horse2BuyBox.SetActive(false);
			Horse4BuyBox.SetActive(false);
			Horse3BuyBox.SetActive(true);
		}
		else if(StaticVariables.HorseID ==4)
		{
			Horse3BuyBox.SetActive(false);
			Horse2BuyBox.SetActive(false);
			Horse4BuyBox.SetActive(true);
		}
		else if(StaticVariables.HorseID ==1)
		{
			Horse3BuyBox.SetActive(false);
			Horse2BuyBox.SetActive(false);
			Horse4BuyBox.SetActive(false);
		}
	}
	
	#region event listeners
	
	void LeftDownClickListener(GameObject sender)
	{
		print("Left Button Clicking");
		
		// Moving left from horse 1 wraps to horse 4.
		StaticVariables.HorseID --;
		if(StaticVariables.HorseID <1)
		{
			StaticVariables.HorseID = 4;
		}
		checkhorse();
		UpdateTexture();
		CheckForUnlocked();
	}
	
	void RightDownClickListener(GameObject sender)
	{
		// Moving right from horse 4 wraps to horse 1.
		StaticVariables.HorseID ++;
		if(StaticVariables.HorseID >4)
		{
			StaticVariables.HorseID = 1;
		}
		checkhorse();
		UpdateTexture();
		CheckForUnlocked();
	}
	
	
	void NextDownClickListener(GameObject sender)
	{
		
		// The banner is hidden only for horse 1 or an owned horse, so a locked selection blocks
		// loading the gameplay scene.
		if(Locked_banner.activeSelf == false)
			
			Application.LoadLevel("Gameplay");
	}
	
	void BackDownClickListener(GameObject sender)
	{
		Application.LoadLevel("Main Menu");
	}
	
	
	#endregion
	/// <summary>
	/// Loads the horse texture from Resources by name and shows the matching name label. The
	/// mHealth values set here are assigned again by StaticVariables.reset at the end, which also
	/// zeroes the score.
	/// </summary>
	void UpdateTexture()
	{
		
		if(StaticVariables.HorseID == 1)
		{ playerComponent_textured.transform.renderer.material.mainTexture = (Texture)Resources.Load("Horse_color_white", typeof(Texture));
			CrispName.SetActive(false);
			SwiftName.SetActive(false);
			AjaxName.SetActive(true);
			BlackwindName.SetActive(false);}
		else if(StaticVariables.HorseID == 2)
		{ playerComponent_textured.transform.renderer.material.mainTexture = (Texture)Resources.Load("Horse_color_Black_Tobiano_pinto", typeof(Texture));	
			StaticVariables.mHealth = 30.0f;
			CrispName.SetActive(false);
			SwiftName.SetActive(false);
			AjaxName.SetActive(false);
			BlackwindName.SetActive(true);}
		else if(StaticVariables.HorseID == 3)
		{ StaticVariables.mHealth = 40.0f;
			playerComponent_textured.transform.renderer.material.mainTexture = (Texture)Resources.Load("Horse_color_brown", typeof(Texture));
			CrispName.SetActive(true);
			SwiftName.SetActive(false);
			AjaxName.SetActive(false);
			BlackwindName.SetActive(false);}
		else if(StaticVariables.HorseID == 4)
		{ StaticVariables.mHealth = 50.0f;
			playerComponent_textured.transform.renderer.material.mainTexture = (Texture)Resources.Load("Horse_BAKED_Black 1", typeof(Texture));
			CrispName.SetActive(false);
			SwiftName.SetActive(true);
			AjaxName.SetActive(false);
			BlackwindName.SetActive(false);}
		StaticVariables.reset();
	}
	
	void UnlockAllButton_OnClick(GameObject sender)
	{
	}
	
	/// <summary>
	/// Product IDs are the package name, a dot, and a suffix such as offer1 or unlock_all.
	/// </summary>
	string ProductIdPrefix()
	{
		return AdNetworkID_Android.PACKAGE_NAME + ".";
    }		
	
	/// <summary>
	/// Shows the button group again after a failed purchase.
	/// </summary>
	public void StoreFailedListener ()
	{
		buttons.SetActive(true);
	}
	/// <summary>
	/// unlock_all is saved at once. Any other product is passed to consumeProduct, and this method
	/// adds no coins for it.
	/// </summary>
	public void StoreSuccessfullPurchaseEventListener(string productId)
	{		
		if(productId == ProductIdPrefix() + "unlock_all")
		{ SaveProduct(productId);}
		else
		{
			storeScript.consumeProduct(productId);
		}
	}         
	void RestorekButton_OnClick(GameObject sender)
	{		
		storeScript.RestoreProduct();
	}

	private StoreScript storeScript;
	
	/// <summary>
	/// offer1 to offer4 add 2000, 5000, 10000 or 15000 coins; for example, 3000 coins plus offer3
	/// gives 13000. unlock_all marks horses 1 to 4 as owned and hides the banner. An unknown ID
	/// adds nothing, but the buttons, save and label refresh still run.
	/// </summary>
	public void SaveProduct(string productId)
	{ 	Debug.Log("Done With Product Purchase... Saving " + productId);
		if(productId == ProductIdPrefix() + "offer1")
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
			for(int i=1;i<=4;i++)
			{ 	Debug.Log("Horse"+i);
				PlayerPrefs.SetInt("Horse"+i, 1);	
			}
			Locked_banner.SetActive(false);
		}
		buttons.SetActive(true);
		PlayerPrefs.Save();
		UserCash.text = PlayerPrefs.GetInt("UserCash")+"";
		
		// Logged only on Android or iOS, and under the same event name for every product.
		if(Application.platform == RuntimePlatform.Android
		   || Application.platform == RuntimePlatform.IPhonePlayer)
		{       
			FlurryAgent.Instance.logEvent("Unlock All Purchase");
		}
		Debug.Log(productId + " Successfully Purchased ");
	}
	
}
