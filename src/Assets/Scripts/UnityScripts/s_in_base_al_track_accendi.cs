/*
 * Mirrors two tracking indicator renderers onto every renderer under this object: if either is
 * enabled, all child renderers turn on, and if both are off, all turn off. The dragon renderer's
 * state is checked first, so the loops run only when a change is needed.
 */
using UnityEngine;

[System.Serializable]
public class s_in_base_al_track_accendi : MonoBehaviour
{
	
	public Renderer spiaRendererDemo;
	public Renderer spiaRendererTShirt;
	
	public Renderer spiaRendererDragon;
	public virtual void Start () {}
	
	
	public virtual void Update ()
	{
		if(spiaRendererDemo.enabled  == true || spiaRendererTShirt.enabled == true)
		{
			// se spia demo + true accendi drago
			if(spiaRendererDragon.enabled == false)
			{
				AccendiDrago();
			}
		}
		
		if(spiaRendererDemo.enabled  == false && spiaRendererTShirt.enabled == false)
		{
			if(spiaRendererDragon.enabled == true)
			{
				SpegniDrago();
			}
		}
		
		
	}
	
	
	
	public  void AccendiDrago()
	{
		
		// accendi i rednerer sono in GUIobject nella schiera nei child
   
		Component[] renderers = GetComponentsInChildren(typeof(Renderer));
         foreach(Renderer r in renderers)
			{
				r.enabled = true;
			}
		
	}
	
	public void SpegniDrago()
	{
		Component[] renderers = GetComponentsInChildren(typeof(Renderer));
         foreach(Renderer r in renderers)
			{
				r.enabled = false;
			}
	}
}
