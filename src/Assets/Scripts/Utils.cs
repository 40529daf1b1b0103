/*
 * Static helpers that scale layout values to the current screen and check network reachability.
 * getX, getY, percX and percY map a coordinate from an 800 by 480 layout to pixels; for example,
 * getX(400) on a 1280-wide screen gives 640. The multires helpers scale X by the screen's aspect
 * ratio relative to 960 by 640, so a 3:2 screen leaves X unchanged.
 */
using UnityEngine;


public class Utils {
	
	
	public static float getX ( float valX)
		
	{
		float percent = (valX/800)*100;
		return ((percent/100)*Screen.width);
		
	}
	
	public static float getY( float valY)
		
	{
		float percent = (valY/480)*100;
		return ((percent/100)*Screen.height);
		
	}
	public bool isBackKeyPressed()
	{		
		return Input.GetKeyDown(KeyCode.Escape);
		
	}
	
	
	public static float percX ( float valX)
		
	{
		float percent = (valX/800)*100;
		return ((percent/100)*Screen.width);
		
	}
	
	public static float percY( float valY)
		
	{
		float percent = (valY/480)*100;
		return ((percent/100)*Screen.height);
		
	}
	public static Vector3 getVector3 (Vector3 vect)
	{
		// Scales X by the screen aspect relative to 800 by 480; on a 5:3 screen the vector is
		// unchanged.
		vect.x = (vect.x * 480f/800f) * Screen.width/Screen.height;
		return vect;
		
	}
	
	public static void makeMultiresObject (Transform obj)
	{
		float multiresScaleX = (obj.localScale.x * 640/960) * Screen.width/Screen.height;
		
		obj.localScale = new Vector3(multiresScaleX, obj.localScale.y, obj.localScale.z);
		
		// Position X uses the same factor as scale X, so spacing stays in proportion to size.
		float multiresPositionX = ((obj.localPosition.x * 640/960) * Screen.width/Screen.height);
		obj.localPosition = new Vector3(multiresPositionX,obj.localPosition.y,obj.localPosition.z);
	}
	
	public static float getMultiObjectX (Transform obj)
	{
		return (obj.localScale.x * 640/960) * Screen.width/Screen.height;
		
	}
	
	public static float getMultiObjectY (Transform obj)
	{
		// Uses the inverse factor 960/640, still multiplied by width over height.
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
