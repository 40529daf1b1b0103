/*
 * Runs a rate-us dialog whose two buttons act on touch release. "Rate" stores Rated = 1 in
 * PlayerPrefs, closes the dialog and opens the app's store page; "not now" only closes it. Closing
 * hides the dialog, re-enables each DialogButton under HUDButtons and restores their sprites to
 * full opacity.
 */
using UnityEngine;
 

public class RateUsButtons : MonoBehaviour 
{
	public GameObject RateUsButton;
	public GameObject NotNowButton;
	public GameObject RateUsObj;
	public GameObject Controls;
	public GameObject HUDButtons;

    private AudioScript mAudioScript;
    private Transform[] HUDButtons_transforms;

	void Start () 
	{
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		// Each button is wired only if assigned, so the dialog can work with either one missing.
		if(RateUsButton != null)
		{
			RateUsButton.GetComponent<DialogButton>().TouchDown_Click_Event += RateUsClickListener;
			RateUsButton.GetComponent<DialogButton>().TouchUp_Click_Event += RateUsUpClickListener;
		}

		if(NotNowButton != null)
		{
			NotNowButton.GetComponent<DialogButton>().TouchDown_Click_Event += NotNowClickListener;
			NotNowButton.GetComponent<DialogButton>().TouchUp_Click_Event += NotNowUpClickListener;
		}

        // Passing true also collects inactive children, so buttons that were hidden are restored
        // on close; the array also includes HUDButtons itself.
        HUDButtons_transforms = HUDButtons.GetComponentsInChildren<Transform>(true);

	}

	void RateUsClickListener(GameObject sender)
	{
	}

	void RateUsUpClickListener(GameObject sender)
	{
         PlayerPrefs.SetInt("Rated",1);
		 CloseDialogBox();
		 Application.OpenURL("market://details?id=" +  AdNetworkID_Android.PACKAGE_NAME);
	}

	void NotNowClickListener(GameObject sender)
	{
	}

	void NotNowUpClickListener(GameObject sender)
	{
		 CloseDialogBox();
	}

	void CloseDialogBox()
	{
		RateUsObj.SetActive(false);
		foreach(Transform x in HUDButtons_transforms)
		{
			if(x.GetComponent<DialogButton>())
			{
				x.GetComponent<DialogButton>().enabled = true;
			}
			if(x.GetComponent<SpriteRenderer>())
			{
				// Alpha is taken from the material colour but written back through the
				// SpriteRenderer's colour.
				Color color = x.GetComponent<SpriteRenderer>().material.color;
	            color.a = 1f;
	            x.GetComponent<SpriteRenderer>().color = color;
			}
		}
	}

	void Update () 
	{
	
	}
}
