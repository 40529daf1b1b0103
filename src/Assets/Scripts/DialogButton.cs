/*
 * Turns a touch's press and release on the collider into TouchDown_Click_Event and
 * TouchUp_Click_Event, each passing this GameObject. A disabled button raises neither event.
 */
using UnityEngine;
using System;

public class DialogButton : MonoBehaviour
{
	public int Tagging;

	public event Action<GameObject> TouchDown_Click_Event;
	public event Action<GameObject> TouchUp_Click_Event;

	void OnMouseDown()
	{
		if(enabled && TouchDown_Click_Event != null)
			TouchDown_Click_Event(gameObject);
	}

	void OnMouseUp()
	{
		if(enabled && TouchUp_Click_Event != null)
			TouchUp_Click_Event(gameObject);
	}
}
