/*
 * Drives the dragon's placement and animation. Start records the local pose of the dragon and both
 * dummies, sets four clips to loop, and parents the dragon to the camera dummy. Once the static
 * gameOn flag is set, Update reparents it under the dragon dummy. From then on, s_lookat_gravity's
 * static orizzontale flag chooses between sliding to the origin to idle and following
 * riferimentoPerDrago to fly. The static tastoCroce flag, set by s_button_manager, starts and ends
 * a loop-turn, during which the dummy is lowered to keep distance from the camera. Outside the
 * dragon dummy, the glide clip plays.
 */
using System;
using UnityEngine;

[Serializable]
public class s_dragon_control : MonoBehaviour
{
    public Transform dummyDragon;
    public Transform dummyCamera;
    public Transform riferimentoPerDrago;
    /// <summary>
    /// True while the loop-turn runs. PlayLoop sets it, and it is cleared when tastoCroce drops.
    /// </summary>
    [NonSerialized]
    public static bool sonoInLoop;
    [NonSerialized]
    public static bool tastoCroce;
    [NonSerialized]
    public static bool gameOn = false;
    [NonSerialized]
    public static bool tastieraSu;
    /// <summary>
    /// SmoothDamp time used while lowering the dummy during a loop.
    /// </summary>
    public float smoothTime;
    private float yVelocity;
    private Vector3 posizioneInizialeDragon;
    private Vector3 rotazioneInizialeDragon;
    private Vector3 scalaInizialeDragon;
    private Vector3 posizioneInizialeDummy;
    private Vector3 rotazioneInizialeDummy;
    private Vector3 scalaInizialeDummy;
    private Vector3 posizioneInizialeDummyCamera;
    private Vector3 rotazioneInizialeDummyCamera;
    private Vector3 scalaInizialeDummyCamera;
    private Vector3 posizioneNowDummy;
    private Vector3 rotazioneNowDummy;
    private Vector3 scalaNowDummy;
    public Transform acamera;
    public float distanzaMinima;
    private bool menux;
    public float parametrillo;
    private Vector3 sulPavimento;
    private Vector3 diz;
    private bool orizzontalePrima;
    private float dizmag;
    private float distanzaTargetCamera;
    private float nuovaPosizioneDummyDragon;
    private float distanzaDummyCamera;
    private bool resei;
    /// <summary>
    /// Requests a pose reset and a fresh idle or fly clip on the next frame under the dragon dummy.
    /// It is set when a loop ends and when menu mode begins.
    /// </summary>
    private bool reset;

    public s_dragon_control()
    {
        smoothTime = 0.3f;
    }

    public virtual void Start()
    {
        posizioneInizialeDragon = transform.localPosition;
        rotazioneInizialeDragon = transform.localEulerAngles;
        scalaInizialeDragon = transform.localScale;
        posizioneInizialeDummy = dummyDragon.localPosition;
        rotazioneInizialeDummy = dummyDragon.localEulerAngles;
        scalaInizialeDummy = dummyDragon.localScale;
        posizioneInizialeDummyCamera = dummyCamera.localPosition;
        rotazioneInizialeDummyCamera = dummyCamera.localEulerAngles;
        scalaInizialeDummyCamera = dummyCamera.localScale;
        transform.parent = dummyCamera;
        transform.position = dummyCamera.position;
        transform.rotation = dummyCamera.rotation;
        sulPavimento = new Vector3(0, 0, 0);
        animation["idle"].wrapMode = WrapMode.Loop;
        animation["fly"].wrapMode = WrapMode.Loop;
        animation["loopturn"].wrapMode = WrapMode.Loop;
        animation["glide"].wrapMode = WrapMode.Loop;
        // Stored inverted so the first frame under the dragon dummy sees a change and picks a
        // starting clip.
        orizzontalePrima = !s_lookat_gravity.orizzontale;
    }

    public virtual void Update()
    {
        // Before the game starts, the camera dummy is placed at (20,20,20) when tastieraSu is set,
        // and otherwise at its recorded start.
        if (!gameOn)
            if (tastieraSu)
                dummyCamera.localPosition = new Vector3(20, 20, 20);
            else
                dummyCamera.localPosition = posizioneInizialeDummyCamera;
        if (gameOn && transform.parent != dummyDragon)
            AttaccaAlDummy();
        if (transform.parent == dummyDragon)
        {
            menux = false;
            // The pose reset runs on an orientation change or a pending reset, but is held back
            // during a loop-turn.
            if (orizzontalePrima != s_lookat_gravity.orizzontale || reset)
            if (!sonoInLoop)
            {
                reset = false;
                transform.localPosition = posizioneInizialeDragon;
                dummyDragon.position = new Vector3(0, 0, 0);
                if (s_lookat_gravity.orizzontale)
                    PlayIdle();
                else
                    PlayFly();
            }

            if (s_lookat_gravity.orizzontale)
            {
                // The dragon moves toward the target at parametrillo units per second along the
                // unit direction diz/dizmag, and snaps once within 0.1 units. For example,
                // parametrillo 2 at 50 fps steps 0.04 per frame.
                diz = sulPavimento - transform.position;
                dizmag = diz.magnitude;
                if (dizmag > 0.1f)
                    transform.Translate(diz*Time.deltaTime/dizmag*parametrillo, Space.World);
                else
                    transform.position = sulPavimento;
            }
            else
            {
                diz = riferimentoPerDrago.transform.position - transform.position;
                dizmag = diz.magnitude;
                if (dizmag > 0.1f)
                    transform.Translate(diz*Time.deltaTime/dizmag*parametrillo, Space.World);
                else
                    transform.position = riferimentoPerDrago.position;
            }

            // A loop starts only once per press, because PlayLoop sets sonoInLoop.
            if (tastoCroce && !sonoInLoop)
                PlayLoop();
            if (sonoInLoop && !tastoCroce)
            {
                reset = true;
                sonoInLoop = false;
                // Ending the loop drops the dummy to height 0. The reset flag also restores the
                // dragon's local position next frame.
                var dummyPosition = dummyDragon.position;
                dummyPosition.y = 0;
                dummyDragon.position = dummyPosition;
                PlayFly();
            }

            if (sonoInLoop)
            {
                distanzaTargetCamera = Vector3.Distance(dummyDragon.position, acamera.position);
                // The target height is the start height minus the distance shortfall. For example,
                // with distanzaMinima 5, a distance of 3 and a start y of 1, the target is -1,
                // which is approached over about smoothTime.
                if (distanzaTargetCamera < distanzaMinima)
                {
                    nuovaPosizioneDummyDragon = posizioneInizialeDummy.y -
                                                (distanzaMinima - distanzaTargetCamera);
                    var dummyPosition = dummyDragon.position;
                    dummyPosition.y = Mathf.SmoothDamp(dummyPosition.y, nuovaPosizioneDummyDragon,
                        ref yVelocity, smoothTime);
                    dummyDragon.position = dummyPosition;
                    Debug.Log(distanzaTargetCamera);
                    Debug.Log(dummyDragon.position.y);
                }
            }

            // Kept so the next frame can detect a change in the orientation flag.
            orizzontalePrima = s_lookat_gravity.orizzontale;
        }
        else
        {
            // menux lets the glide clip start only once per stay outside the dragon dummy.
            if (!menux)
            {
                PlayMenu();
                menux = true;
                reset = true;
            }
        }
    }

    public virtual void PlayFly()
    {
        // Takeoff plays first, and fly is queued to start after the other clips finish.
        animation.CrossFade("takeoff", 0.1f);
        animation.CrossFadeQueued("fly", 0.9f, QueueMode.CompleteOthers);
    }

    public virtual void PlayIdle()
    {
        animation.CrossFade("idle", 0.4f);
    }

    public virtual void PlayLoop()
    {
        sonoInLoop = true;
        animation.CrossFade("loopturn", 0.4f);
    }

    public virtual void PlayMenu()
    {
        animation.CrossFade("glide", 0.1f);
    }

    /// <summary>
    /// Parents the dragon under the dragon dummy with its recorded local pose. The dummy's current
    /// pose is saved and the dummy is set to its start pose. The dragon is then parented and
    /// placed, and the dummy's saved pose is restored, which carries the dragon along with it.
    /// </summary>
    public virtual void AttaccaAlDummy()
    {
        transform.parent = null;
        posizioneNowDummy = dummyDragon.localPosition;
        rotazioneNowDummy = dummyDragon.localEulerAngles;
        scalaNowDummy = dummyDragon.localScale;
        dummyDragon.localPosition = posizioneInizialeDummy;
        dummyDragon.localEulerAngles = rotazioneInizialeDummy;
        dummyDragon.localScale = scalaInizialeDummy;
        transform.parent = dummyDragon;
        transform.localPosition = posizioneInizialeDragon;
        transform.localEulerAngles = rotazioneInizialeDragon;
        transform.localScale = scalaInizialeDragon;
        dummyDragon.localPosition = posizioneNowDummy;
        dummyDragon.localEulerAngles = rotazioneNowDummy;
        dummyDragon.localScale = scalaNowDummy;
    }

    public virtual void Main()
    {
    }
}
