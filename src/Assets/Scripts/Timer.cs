/*
 * Measures time since the level loaded, minus the time spent paused. StartTimer records the start
 * moment, and pause and resume add up the time spent paused. The GetElapsed methods compute a new
 * value only while the timer runs and unpaused; otherwise they return the last computed value.
 * Toggle returns true once for every timeDelay seconds that pass.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
	public bool isStarted;
	public bool isPaused;
	private double start = -1.0;	
	private double startTime = -1.0;
	private float timeDelay;
	private double seconds = -1.0;
	
	private double start_paused_seconds = -1.0;
	private double paused_seconds = -1.0;
	
	public void reset()
	{
		isStarted = false;
		start_paused_seconds = 0.0;
		paused_seconds = 0.0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime = 0.0;
	}
	
	public void Stop()
	{
		reset();
		isPaused = false;
		isStarted = false;	
	}
	
	public void StartTimer()
	{
		
		// A second StartTimer call while running keeps the original start.
		if (isStarted)
		{
			return;
		}
		reset();
		startTime = 0.0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}
	public void pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}		
	
	public void resume()
	{
		isPaused = false;
		// Example: a pause at 10 s and a resume at 13 s add 3 s.
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}
	
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
	}
	
	public void Increment(float t)
	{
		start = start + t;
		
		if (start > Time.timeSinceLevelLoad)
		{
			reset();			
		}
	}
	
	public void Decrement(float t)
	{
		start = start - t;
		if (start < 0)
		{
			reset();
		}
	}
	public double DecrementAndReturn(float t)
	{
		start = start - t;
		if (start < 0)
		{
			return 0;
		}
		
		return start;
	}
	
	public int GetElapsedTime()
	{
		
		if (!isPaused && isStarted)
		{
			// Example: started at 5 s, with 2 s paused, at 20 s gives 13.
			seconds = ((Time.timeSinceLevelLoad - start) - paused_seconds);
			return (int) seconds;
		}
		return (int) seconds;
	}
	
	public float GetElapsedSeconds()
	{
		if (!isPaused && isStarted)
		{
			seconds = ((Time.timeSinceLevelLoad - start) - paused_seconds);
			return (float) seconds;
		}
		return (float) seconds;
	}
	
	public bool Toggle()
	{
		if (!isPaused && isStarted)
		{	
			seconds = ((Time.timeSinceLevelLoad - start) - paused_seconds);
			// With timeDelay 2, the first true comes at 2 s elapsed. The next true comes 2 s after
			// the elapsed value at the previous true, so a first true at 2.3 s makes the next one
			// due at 4.3 s.
			if ((seconds - startTime) >= timeDelay)
			{
				startTime = seconds;
				return true;
			}
			return false;
			
		}
		return false;	
	}
}
