/*
 * Opens a support web page when exactly one touch begins on this object's GUITexture; multi-touch
 * frames are ignored.
 */
using UnityEngine;

[System.Serializable]
public class s_gui_want_tracker : MonoBehaviour
{
	public virtual void Start () {
		
	}
	
	
	public virtual void Update () {
		
		if(Input.touchCount == 1)
		{
			Touch myTouch = Input.touches[0];
			
			if(myTouch.phase == TouchPhase.Began)
			{
				if(this.guiTexture.HitTest(myTouch.position))	Application.OpenURL("http://www.tracker-support.example/support");
			}
		}
		
	}
}
