using UnityEngine;

/// <summary>
/// Public collision flag. Start clears it, so each instance begins uncollided.
/// </summary>
public class ValidateCollision : MonoBehaviour
{
	public bool IsCollided;
	// Use this for initialization
	void Start ()
	{
		IsCollided = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
