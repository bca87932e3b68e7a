/*
 * Drives the rating prompt. Start caches the RatingDialog object, and each public action sets
 * GameManager.onceLaterPressed. The action then either slides that dialog out to x -6 and opens an
 * external link, or destroys the dialog outright.
 */
using System;
using UnityEngine;

public class Rating : MonoBehaviour
{
	private GameObject rateUsDialog;

	private void Start()
	{
		this.rateUsDialog = GameObject.Find("RatingDialog");
	}

	private void Update()
	{
	}

	public void SendEmail()
	{
		GameManager.Instance.onceLaterPressed = true;
		iTween.MoveTo(this.rateUsDialog, iTween.Hash(new object[]
		{
			"position",
			new Vector3(-6f, this.rateUsDialog.transform.position.y, 0f),
			"easeType",
			iTween.EaseType.linear,
			"time",
			0.5f,
			"oncompletetarget",
			base.gameObject
		}));
		string email = "feedback@studio.example";
		string subject = this.MyEscapeURL("Feeback");
		string body = this.MyEscapeURL(string.Empty);
		Application.OpenURL(string.Concat(new string[]
		{
			"mailto:",
			email,
			"?subject=",
			subject,
			"&body=",
			body
		}));
	}

	private string MyEscapeURL(string url)
	{
		return WWW.EscapeURL(url).Replace("+", "%20");
	}

	public void rateUs()
	{
		GameManager.Instance.onceLaterPressed = true;
		iTween.MoveTo(this.rateUsDialog, iTween.Hash(new object[]
		{
			"position",
			new Vector3(-6f, this.rateUsDialog.transform.position.y, 0f),
			"easeType",
			iTween.EaseType.linear,
			"time",
			0.5f,
			"oncompletetarget",
			base.gameObject
		}));
		// Saves the current local time as a string in the current culture's format.
		PlayerPrefs.SetString("RatingDate", System.DateTime.Now.ToString());
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.zalvozo.dragon.salon");
	}

	public void destroyDialog()
	{
		GameManager.Instance.onceLaterPressed = true;
		UnityEngine.Object.Destroy(GameObject.Find("RatingDialog"));
	}
}
