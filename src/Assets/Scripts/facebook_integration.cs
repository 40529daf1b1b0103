using UnityEngine;

public class facebook_integration : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		// Login is only requested from SetInit, after Init has finished and no session exists.
		FB.Init(SetInit, onHideUnity);
	}

	private void SetInit()
	{
		Debug.Log("Facebook Init done");
		if (FB.IsLoggedIn)
		{
			//Yess we are logged in, but this doesnt not mean its a valid user.
			Debug.Log("Facebook looged in");
		}
		else{
			//Not a user, so lets Ask the player who is the Guest user to login, if he wishes to!. 
			facebooklogin();	
		}
		
	}
	
	/// <summary>
	/// Freezes game time while the Facebook overlay hides the game and restores normal speed once
	/// it shows again.
	/// </summary>
	private void onHideUnity(bool isgameshowing)
	{
		if (!isgameshowing)
		{
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}


	private void facebooklogin(){
		
		FB.Login("user_allow", authcallback);
	}
	
	
	void authcallback(FBResult result)
	{
		if (FB.IsLoggedIn)
		{
			//Yess Finally Login worked!
			Debug.Log("facebook login worked");
		}
		else
		{
			Debug.Log("facebook login failed");
		}
	}
}
