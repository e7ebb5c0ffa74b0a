/*
 * Sets s_lookat_gravity's static orizzontale flag true when any collider enters this trigger and
 * false when one exits; s_dragon_control reads it.
 */
using System;
using UnityEngine;

[Serializable]
public class s_gravity_cube_collide : MonoBehaviour
{
    public GameObject collider_per_gravity_cube;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        s_lookat_gravity.orizzontale = true;
    }

    public virtual void OnTriggerExit(Collider other)
    {
        s_lookat_gravity.orizzontale = false;
    }

    public virtual void Main()
    {
    }
}
