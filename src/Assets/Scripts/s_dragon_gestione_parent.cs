/*
 * On start, records this object's world position, rotation and scale, then parents it to the
 * camera dummy and snaps it to that dummy's position and rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class s_dragon_gestione_parent : MonoBehaviour
{
    public Transform dragon;
    public Transform dummyCamera;
    public Transform dragonDummy;
    private Vector3 posizioneIniziale;
    private Quaternion rotazioneIniziale;
    private Vector3 scalaIniziale;

    public virtual void Start()
    {
        posizioneIniziale = transform.position;
        rotazioneIniziale = transform.rotation;
        scalaIniziale = transform.localScale;
        transform.parent = dummyCamera;
        transform.position = dummyCamera.position;
        transform.rotation = dummyCamera.rotation;
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
