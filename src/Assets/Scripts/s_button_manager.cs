using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class s_button_manager : MonoBehaviour
{
    public Transform dragon;
    public Transform dragonDummy;
    public GameObject cubeActivateGAMES;
    public GameObject crossLanguage;
    public GameObject fire;
    public Transform refXFire;
    public Transform jaw;
    public Renderer renderer_attiva_drago_demo;
    public Transform look_at_me_Front;
    public Transform look_at_me_Camera;
    public Transform look_at_me_menu;
    public Transform look_at_me;
    public float latenzaTastoVirtuale;
    public Renderer RendererTastoOcchio;
    public Renderer RendererTastoFuoco;
    public Renderer RendererTastoPentagoni;
    public Renderer RendererTastoCroce;
    public bool simulaTastoOcchio = false;
    public bool simulaTastoFuoco = false;
    public bool simulaTastoPentagoni = false;
    public bool simulaTastoCroce = false;
    private bool acceso = false;
    private GameObject fuoco;
    private bool blip = false;
    private bool blop = false;
    private float tFuoco;
    private float tOcchio;
    private float tPentagoni;
    private float tCroce;
    private bool preAllertaFuoco;
    private bool preAllertaOcchio;
    private bool preAllertaCroce;
    private bool preAllertaPentagoni;

    public virtual void Start()
    {
        look_at_me.position = look_at_me_menu.position;
        IEnumerator enumerator1 =
            UnityRuntimeServices.GetEnumerator((object) fire.transform);
        Transform fireChild;
        while (enumerator1.MoveNext())
        {
            var oldFireChild = enumerator1.Current;
            if (!(oldFireChild is Transform))
                oldFireChild = RuntimeServices.Coerce(oldFireChild, typeof(Transform));
            fireChild = (Transform) oldFireChild;
            if ((bool) ((ParticleEmitter) fireChild.GetComponent(typeof(ParticleEmitter))))
            {
                ((ParticleEmitter) fireChild.GetComponent(typeof(ParticleEmitter))).emit = false;
                UnityRuntimeServices.Update(enumerator1, fireChild);
            }
        }
    }

    public virtual void Update()
    {
        if (dragon.parent == (UnityEngine.Object) dragonDummy)
        {
            var v = Time.time;
            Transform fireChild;
            IEnumerator enumerator2;
            Transform jetParticle;
            IEnumerator enumerator3;
            if (crossLanguage.transform.position.y == 1 || simulaTastoFuoco)
            {
                if (false == preAllertaFuoco)
                    tFuoco = v + latenzaTastoVirtuale;
                preAllertaFuoco = true;
                if (!acceso && !(v <= tFuoco))
                {
                    RendererTastoFuoco.enabled = false;
                    refXFire.localScale = new Vector3(0.05f, 0.05f, 0.05f);
                    enumerator2 =
                        UnityRuntimeServices.GetEnumerator((object) fire.transform);
                    while (enumerator2.MoveNext())
                    {
                        var oldFireChild = enumerator2.Current;
                        if (!(oldFireChild is Transform))
                            oldFireChild = RuntimeServices.Coerce(oldFireChild, typeof(Transform));
                        fireChild = (Transform) oldFireChild;
                        if ((bool) ((ParticleEmitter) fireChild.GetComponent(typeof(ParticleEmitter))))
                        {
                            ((ParticleEmitter) fireChild.GetComponent(typeof(ParticleEmitter))).emit =
                                true;
                            UnityRuntimeServices.Update(enumerator2, fireChild);
                        }

                        var _local4 = 50;
                        var _local5 = jaw.localEulerAngles;
                        var _local6 = _local5;
                        _local6.x = _local4;
                        jaw.localEulerAngles = _local6;
                        acceso = true;
                        RendererTastoFuoco.enabled = false;
                    }
                }
            }
            else
            {
                RendererTastoFuoco.enabled = true;
                preAllertaFuoco = false;
                if (acceso != false)
                {
                    refXFire.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    enumerator3 =
                        UnityRuntimeServices.GetEnumerator((object) fire.transform);
                    while (enumerator3.MoveNext())
                    {
                        var oldJetParticle = enumerator3.Current;
                        if (!(oldJetParticle is Transform))
                            oldJetParticle = RuntimeServices.Coerce(oldJetParticle, typeof(Transform));
                        jetParticle = (Transform) oldJetParticle;
                        if ((bool) ((ParticleEmitter) jetParticle.GetComponent(typeof(ParticleEmitter))))
                        {
                            ((ParticleEmitter) jetParticle.GetComponent(typeof(ParticleEmitter))).emit =
                                false;
                            UnityRuntimeServices.Update(enumerator3, jetParticle);
                        }
                    }

                    var _local7 = 0;
                    var _local8 = jaw.localEulerAngles;
                    var _local9 = _local8;
                    _local9.x = _local7;
                    jaw.localEulerAngles = _local9;
                    acceso = false;
                }
            }

            if (crossLanguage.transform.position.x == 1 || simulaTastoOcchio)
            {
                if (false == preAllertaOcchio)
                    tOcchio = v + latenzaTastoVirtuale/2;
                preAllertaOcchio = true;
                if ((double) v > tOcchio)
                {
                    RendererTastoOcchio.enabled = false;
                    look_at_me.position = look_at_me_Camera.position;
                }
            }
            else
            {
                RendererTastoOcchio.enabled = true;
                preAllertaOcchio = false;
                look_at_me.position = look_at_me_Front.position;
            }

            if (crossLanguage.transform.localScale.x == 1 || simulaTastoCroce)
            {
                if (false == preAllertaCroce)
                    tCroce = v + latenzaTastoVirtuale;
                preAllertaCroce = true;
                if ((double) v > tCroce)
                {
                    RendererTastoCroce.enabled = false;
                    s_dragon_control.tastoCroce = true;
                }
            }
            else
            {
                RendererTastoCroce.enabled = true;
                preAllertaCroce = false;
                s_dragon_control.tastoCroce = false;
            }
        }
        else
            look_at_me.position = look_at_me_menu.position;
    }

    public virtual void Main()
    {
    }
}
