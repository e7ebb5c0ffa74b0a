using UnityEngine;


[System.Serializable]
public class s_lookat_gravity : MonoBehaviour
{
	
	public Transform gravityAndroid;
	
	// Vectors
	
	public Vector3 vittorio;
	
	// Bools
	
	public bool siamoInSetup;
	
	// GameObjects
	
	public GameObject oggettoDaBollare;
	public GameObject oggettoGravity;
	
	

	public float sensibilityOrizzontal = 0.6f; //per rendere piu' fluida la fuga al centro della img target oggetto gravity si allontana solo di un ed e' quello che guarda il pollice
	
	private Quaternion arCuboQuat; // QUATERNIONE DI CUBO AR
	public bool forzagyroBool;
	
	
	private bool gyroBool; //  CONTROLLA SE IL GIROSCOPIO ATTIVO OPPURE SI E' ATTIVATO IL NON_GYRO_INPUT_MODULE
	private Gyroscope gyro;
	
	private Vector3 gravity;
	
	
	
	
	//damping
	private Vector3 targetPosition;
	
	public float smoothTime;
	private Vector3 velocity = Vector3.zero;
	
	public GameObject arCamera;
	public GameObject arCubo;
	
	
	[System.NonSerialized]
	public static bool orizzontale;
	
	
	
	public GameObject quandoOrizzontale;
	
	
	
	public GameObject colliderPerGravityCube;
	
	
	
	public virtual void Start()
	{
		// Captured once and reapplied each frame before the camera rotation overrides it.
		arCuboQuat = arCubo.transform.rotation; // IMPORTANTE A INIZIO NON E CHE CUBO CAMBI DIREZIONE
		
	}
	
	
	public virtual void Update ()
	{
		
		gravity = gravityAndroid.position;
		// Set true every frame, so the branch below always runs.
		gyroBool = true;
		
		if(gyroBool == true)
		{
			
			// Bolla come collider
			
			arCubo.transform.position = oggettoDaBollare.transform.position;
			arCubo.transform.rotation = arCuboQuat;
			
			
			// The target is the offset scaled by sensibilityOrizzontal, not an absolute point.
			// Example: object x 2, gravity x 1, sensibility 0.6 gives x 0.6. Z adds gravity while
			// x and y subtract it.
			targetPosition = new Vector3
						(
							(oggettoDaBollare.transform.position.x - gravity.x) * sensibilityOrizzontal,
							(oggettoDaBollare.transform.position.y - gravity.y) * sensibilityOrizzontal,
							(oggettoDaBollare.transform.position.z + gravity.z) * sensibilityOrizzontal // + perche un uno - l'altro + 
						);
		
		
		
		oggettoGravity.transform.position = Vector3.SmoothDamp(oggettoGravity.transform.position, targetPosition, ref velocity, smoothTime);
		
			arCubo.transform.rotation = arCamera.transform.rotation;
			
			// Orientation is left alone while s_dragon_control.sonoInLoop is true.
			if(s_dragon_control.sonoInLoop == false)
			{
				if(orizzontale == false)
				{
					oggettoDaBollare.transform.LookAt(oggettoGravity.transform);
				}
				else
				{
					oggettoDaBollare.transform.LookAt(quandoOrizzontale.transform);	
				}
			}
		}
	}
}
