using UnityEngine;


public class Utils {
	
	
	public static float getX ( float valX)
		
	{
		float mval = (valX/800)*100;
		return ((mval/100)*Screen.width);
		
	}
	
	public static float getY( float valY)
		
	{
		float mval = (valY/480)*100;
		return ((mval/100)*Screen.height);
		
	}
	public bool isBackKeyPressed()
	{		
		return Input.GetKeyDown(KeyCode.Escape);
		
	}
	
	
	public static float percX ( float valX)
		
	{
		float mval = (valX/800)*100;
		return ((mval/100)*Screen.width);
		
	}
	
	public static float percY( float valY)
		
	{
		float mval = (valY/480)*100;
		return ((mval/100)*Screen.height);
		
	}
	public static Vector3 getVector3 (Vector3 vect)
	{
		vect.x = (vect.x * 480f/800f) * Screen.width/Screen.height;
		return vect;
		
	}
	
	public static void makeMultiresObject (Transform obj)
	{
		float val3 = obj.localScale.x;
		
		float val1 = (val3 * 640/960) * Screen.width/Screen.height;
		
		obj.localScale = new Vector3(val1, obj.localScale.y, obj.localScale.z);
		
		float val5 = ((obj.localPosition.x * 640/960) * Screen.width/Screen.height);
		obj.localPosition = new Vector3(val5,obj.localPosition.y,obj.localPosition.z);
	}
	
	public static float getMultiObjectX (Transform obj)
	{
		return (obj.localScale.x * 640/960) * Screen.width/Screen.height;
		
	}
	
	public static float getMultiObjectY (Transform obj)
	{
		return (obj.localScale.y * 960/640) * Screen.width/Screen.height;
		
	}
	public static float getMultiObjPosX(float x)	
	{
		return ((x * 640/960) * Screen.width/Screen.height);
	}
	
	public static bool isInternetConnected()
	{
		return (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork 
		        || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork);
	}
	
	
	
}
