using System;
using System.Text.RegularExpressions;
using UnityEngine;

// CROSSLANGUAGE STUFF: partner of s_gui_manager and s_text_box, on the object that holds the GUIText
// where they copy the typed address; its position.x tells them: 1 for a well-formed e-mail address, else 0.
[Serializable]
public class s_cross_language_email : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		string email = ((GUIText)GetComponent(typeof(GUIText))).text;
		Vector3 posizione = transform.position;
		posizione.x = (email != null && Regex.IsMatch(email, "^[^@\\s]+@[^@\\s]+\\.[^@\\s]+$")) ? 1 : 0;
		transform.position = posizione;
	}

	public virtual void Main()
	{
	}
}
