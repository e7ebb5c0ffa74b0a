/*
 * Colors an indicator green while the sensor's renderer is enabled and red otherwise. While it is
 * green, starts the dragon's loopturn animation in test mode, or fly when nothing is playing.
 */
using UnityEngine;

[System.Serializable]
public class s_mainframe : MonoBehaviour
{
	public bool test;
	
	public GameObject spia;
	
	
	public GameObject sensore;
	public GameObject dragone;
	
	public float tempoBlink;
	
	public Material materialeVerde;
	public Material materialeRosso;
	public virtual void Start () {}
	
	
	
	
	public virtual void Update ()
	{
		if(sensore.renderer.enabled == true){spia.transform.renderer.material = materialeVerde; playidle();}
		else spia.transform.renderer.material = materialeRosso;
	}
	
	public void playidle()
	{
		if(test == true && dragone.animation.isPlaying == false)
		{
			 dragone.animation.Play("loopturn");
		}
		
		if(dragone.animation.isPlaying == false)
		{
			dragone.animation.Play("fly");
		}
	}
}
