/*
 * Empty component: Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class s_tasti_stendardi_accendi : MonoBehaviour
{
	
	public virtual void Start () {}
	
	
	public virtual void Update () {}
}
