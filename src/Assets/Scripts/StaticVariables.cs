/*
 * Static game state shared across scenes. reset zeroes the score, unpauses, and sets health from
 * HorseID: 20, 30, 40 or 50 for horses 1 to 4.
 */
using UnityEngine;

public class StaticVariables : MonoBehaviour
{
	public static int mScore = 0;
	public static bool game_Pause = false;
	public static bool soundsEnabled = true;
	public static float mHealth = 20.0f;
	public static int HorseID = 1;
	public static bool IsSetting = false;
	public static bool MusicEnabled =true;
	
	public static void reset()
	{
		mScore = 0;
		game_Pause = false;
		
		
		if(HorseID == 1)
		{
			mHealth = 20.0f;
		}
		else if(HorseID == 2)
		{
			mHealth = 30.0f;
		}else if(HorseID == 3)
		{
			mHealth = 40.0f;
		}else if(HorseID == 4)
		{
			mHealth = 50.0f;
		}
		
	}
}
