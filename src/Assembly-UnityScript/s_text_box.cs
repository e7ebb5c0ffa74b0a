/*
 * Lets the player type text into an on-screen field and mirrors it into this object's GUIText
 * every frame. While the object's x position is exactly 1, a Submit button is shown that starts a
 * coroutine posting the typed email as a form and logging the result.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class s_text_box : MonoBehaviour
{
	public Font fontz;

	public string zemail;

	public string textFieldString = string.Empty;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		((GUIText)GetComponent(typeof(GUIText))).text = textFieldString;
	}

	public virtual void OnGUI()
	{
		GUIStyle style = new GUIStyle();
		style.font = fontz;
		// Caps input at 100 characters. The returned string replaces the stored value on each GUI
		// pass, and zemail copies it so the coroutine sends the latest text.
		textFieldString = GUI.TextField(new Rect(250f, 400f, 500f, 50f), textFieldString, 100, style);
		zemail = textFieldString;
		// The && short-circuits, so the button is neither drawn nor checked unless x is exactly 1.
		if (transform.position.x == 1 && GUI.Button(new Rect(Screen.width / 2 - 50, 100f, 100f, 30f), "Submit"))
		{
			print("Hello");
			StartCoroutine(MailchimpPost());
		}
	}

	public virtual IEnumerator MailchimpPost()
	{
		string zurl = "http://newsletter.list-manage.example/subscribe/post";
		WWWForm form = new WWWForm();
		form.AddField("u", "YOUR_MAILCHIMP_USER_ID");
		form.AddField("id", "YOUR_MAILCHIMP_LIST_ID");
		form.AddField("MERGE0", zemail);
		WWW www = new WWW(zurl, form);
		// Waits for the request to finish; error stays null on success.
		yield return www;
		if (www.error == null)
		{
			Debug.Log("tuuttoo OK");
		}
		else
		{
			Debug.Log("WWW Error: " + www.error);
		}
	}

	public virtual void Main()
	{
	}
}
