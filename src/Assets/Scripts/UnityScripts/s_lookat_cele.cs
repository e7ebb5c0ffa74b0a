/*
 * Turns this object toward target every frame, easing with a spherical interpolation whose step is
 * deltaTime times damping, which defaults to 6.
 */
using UnityEngine;

[System.Serializable]
public class s_lookat_cele : MonoBehaviour
{
	public Transform target;
		public Vector3 taratura;
		public float damping;
		
		public s_lookat_cele()
		{
			damping = 6f;
		}
		
		public virtual void Start ()
		{
			
		}
		public virtual void Update ()
		{
			 Quaternion tar = Quaternion.LookRotation(target.position - transform.position);
			 
			 transform.rotation = Quaternion.Slerp(transform.rotation, tar, Time.deltaTime * damping);
		}
		
}
