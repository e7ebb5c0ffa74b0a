/*
 * Turns three virtual buttons into dragon actions, but only while the dragon is parented to
 * dragonDummy: breathing fire, looking at the camera, and the cross action. A button counts as
 * pressed when a value on crossLanguage's transform is exactly 1 (position y, position x or local
 * scale x) or when its inspector simulate flag is set. It must stay held for a delay before it
 * acts. Releasing it shows its renderer again and undoes the action. The cross state reaches
 * s_dragon_control through that class's static tastoCroce flag.
 */
using System;
using UnityEngine;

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
    /// <summary>
    /// Hold delay in seconds before a virtual button acts. The eye button waits half of it.
    /// </summary>
    public float latenzaTastoVirtuale;
    public Renderer RendererTastoOcchio;
    public Renderer RendererTastoFuoco;
    public Renderer RendererTastoPentagoni;
    public Renderer RendererTastoCroce;
    public bool simulaTastoOcchio = false;
    public bool simulaTastoFuoco = false;
    public bool simulaTastoPentagoni = false;
    public bool simulaTastoCroce = false;
    /// <summary>
    /// True while the fire is on, so the fire starts once per hold and stops once per release.
    /// </summary>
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
        // Starts with the menu look target and every fire emitter off, so no particles show before
        // the fire button acts.
        look_at_me.position = look_at_me_menu.position;
        foreach (Transform fireChild in fire.transform)
        {
            if (fireChild.GetComponent(typeof(ParticleEmitter)))
            {
                ((ParticleEmitter) fireChild.GetComponent(typeof(ParticleEmitter))).emit = false;
            }
        }
    }

    public virtual void Update()
    {
        // Buttons are processed only while the dragon sits under dragonDummy. Otherwise the look
        // target is held at the menu point.
        if (dragon.parent == dragonDummy)
        {
            var now = Time.time;
            if (crossLanguage.transform.position.y == 1 || simulaTastoFuoco)
            {
                // The deadline is stamped only on the first held frame. For example, with latency
                // 0.5 and a hold beginning at t=10, the fire starts once Time.time passes 10.5.
                if (!preAllertaFuoco)
                    tFuoco = now + latenzaTastoVirtuale;
                preAllertaFuoco = true;
                if (!acceso && now > tFuoco)
                {
                    RendererTastoFuoco.enabled = false;
                    // The jet reference shrinks to 0.05 while firing and goes back to 0.1 on
                    // release.
                    refXFire.localScale = new Vector3(0.05f, 0.05f, 0.05f);
                    foreach (Transform fireChild in fire.transform)
                    {
                        if (fireChild.GetComponent(typeof(ParticleEmitter)))
                        {
                            ((ParticleEmitter) fireChild.GetComponent(typeof(ParticleEmitter))).emit =
                                true;
                        }

                        var jawAngles = jaw.localEulerAngles;
                        jawAngles.x = 50;
                        jaw.localEulerAngles = jawAngles;
                        acceso = true;
                        RendererTastoFuoco.enabled = false;
                    }
                }
            }
            else
            {
                RendererTastoFuoco.enabled = true;
                preAllertaFuoco = false;
                // Cleanup runs only if the fire actually started, so releasing before the delay
                // leaves the jaw and emitters untouched.
                if (acceso)
                {
                    refXFire.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    foreach (Transform jetParticle in fire.transform)
                    {
                        if (jetParticle.GetComponent(typeof(ParticleEmitter)))
                        {
                            ((ParticleEmitter) jetParticle.GetComponent(typeof(ParticleEmitter))).emit =
                                false;
                        }
                    }

                    var jawAngles = jaw.localEulerAngles;
                    jawAngles.x = 0;
                    jaw.localEulerAngles = jawAngles;
                    acceso = false;
                }
            }

            if (crossLanguage.transform.position.x == 1 || simulaTastoOcchio)
            {
                // The eye button reacts after half the latency, e.g. 0.25 s for a latency of 0.5.
                if (!preAllertaOcchio)
                    tOcchio = now + latenzaTastoVirtuale/2;
                preAllertaOcchio = true;
                if (now > tOcchio)
                {
                    RendererTastoOcchio.enabled = false;
                    look_at_me.position = look_at_me_Camera.position;
                }
            }
            else
            {
                RendererTastoOcchio.enabled = true;
                preAllertaOcchio = false;
                // Without the eye button, the look target returns to the front point every frame.
                look_at_me.position = look_at_me_Front.position;
            }

            if (crossLanguage.transform.localScale.x == 1 || simulaTastoCroce)
            {
                if (!preAllertaCroce)
                    tCroce = now + latenzaTastoVirtuale;
                preAllertaCroce = true;
                if (now > tCroce)
                {
                    RendererTastoCroce.enabled = false;
                    // The static flag is read by s_dragon_control to start the loop-turn, and
                    // clearing it ends the loop.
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
