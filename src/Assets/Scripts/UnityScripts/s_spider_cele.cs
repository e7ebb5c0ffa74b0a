/*
 * Makes a creature wander by picking, at random intervals, a behavior and a target point near
 * itself. Start spawns its own target marker from prefabTarget, picks a random scale and makes the
 * first choice. Update moves toward the marker according to the chosen behavior and calls
 * DecidiCheFai again once timeCambio passes. A trigger contact forces a fast run toward a point
 * near the world origin.
 */
using UnityEngine;


[System.Serializable]
public class s_spider_cele : MonoBehaviour
{
	public float timeMaxChange; // attesa da comportamento a comportamento	// indica il tempo da un comportamento a un altro
		public float timeMinChange;
	public float raggio; // indica il raggio della circonferenza e differneza di altezza tra ragno e arrivo
		public float speedWalk; // velocita camminata 
		public float speedRun; // velocoita corsa	
		public GameObject prefabTarget;
		
		public Quaternion taratura;
		public float damping;
		
		public float sonoPraticamenteArrivato; // disattiva la rotazione dell'oggetto
		
		public float scalaMax; // scala massima a 1.0
		
		private float rndx; // numero random X
		private float rndy; // numero random Y
		
		private float timeCambio;
		
		/// <summary>
		/// Behavior code: 0 idle, 1 walk, 2 run, 3 run at double speed.
		/// </summary>
		private int quelCheFaccio;
		private Vector3 diz;
		private float dizmag;
		
		private Vector3 lastPosition;
		private float spazioPercorso;
		private float speed;
		
		private Vector2 vTarget;
		private Transform oggettoTarget;
		
		
		public virtual void Start()
		{
			// Each creature creates one marker object and moves only that marker afterwards.
			oggettoTarget = ((GameObject) Instantiate(prefabTarget, new Vector3(0,0,0), Quaternion.identity)).transform;
			
			DecidiCheFai();
			
			// Uniform scale between 1.0 and 2.7.
			float scala = Random.Range(1.0f,2.7f);
			
			transform.localScale = new Vector3(scala,scala,scala);
		
		}
		public virtual void Update()
		{
			
			if(quelCheFaccio == 0)
			{
				animation.CrossFade("idle");
			}
			if(quelCheFaccio == 1)
			{
				
				animation.CrossFade("walk");
				LookAt();
				diz = oggettoTarget.position - transform.position;
				dizmag = diz.magnitude;
				
				// Within sonoPraticamenteArrivato of the marker the creature switches to idle
				// until the next decision.
				if(dizmag > sonoPraticamenteArrivato)
				{
					spazioPercorso = (transform.position - lastPosition).magnitude;
					
					speed = spazioPercorso / Time.deltaTime;
				
					// diz / dizmag is a unit direction, so each step is speedWalk * deltaTime
					// whatever the distance; e.g. speedWalk 2 at 0.02 s per frame moves 0.04
					// units.
					transform.Translate(diz * Time.deltaTime * speedWalk / dizmag, Space.World);
					Debug.Log(speed);
					lastPosition = transform.position;
				}
				else quelCheFaccio = 0;
			}
			
			
			if(quelCheFaccio == 2)
			{
				animation["run"].speed = 1 ;
				animation.CrossFade("run");
				
				LookAt();
				diz = oggettoTarget.position - transform.position;
				dizmag = diz.magnitude;
				
				if(dizmag > sonoPraticamenteArrivato)
				{
					spazioPercorso = (transform.position - lastPosition).magnitude;
					
					speed = spazioPercorso / Time.deltaTime;
					
					transform.Translate(diz * Time.deltaTime * speedRun / dizmag, Space.World);
					Debug.Log(speed);
					lastPosition = transform.position;
				}
				else quelCheFaccio = 0;
			}
			
			
			if(quelCheFaccio == 3)
			{
				// Case 3 doubles both the run animation speed and the movement speed.
				animation["run"].speed = 2 ;
				animation.CrossFade("run");
				
				LookAt();
				diz = oggettoTarget.position - transform.position;
				dizmag = diz.magnitude;
				
				if(dizmag > sonoPraticamenteArrivato)
				{
					spazioPercorso = (transform.position - lastPosition).magnitude;
					
					speed = spazioPercorso / Time.deltaTime;
					
					transform.Translate(diz * Time.deltaTime * speedRun * 2 / dizmag, Space.World);
					Debug.Log(speed);
					lastPosition = transform.position;
				}
				else quelCheFaccio = 0;
			}
			
		
			
			if(timeCambio < Time.time)
			{
				DecidiCheFai();
			}
			
		}
		
		public virtual void DecidiCheFai()
		{
			animation.Stop();
			
			timeCambio = Time.time + Random.Range(timeMinChange,timeMaxChange);
			// The integer Random.Range excludes its upper bound, giving 1, 2 or 3; idle is reached
			// only on arrival.
			quelCheFaccio = Random.Range(1,4);
			
			// The target is a random point within raggio of the creature on the XZ plane; the
			// marker's y is left unchanged.
			vTarget = Random.insideUnitCircle * raggio;
				
			Vector3 posizioneTarget = oggettoTarget.position;
			posizioneTarget.x = vTarget.x + transform.position.x;
			
			posizioneTarget.z = vTarget.y + transform.position.z;
			oggettoTarget.position = posizioneTarget;
			
			
			animation.Play();
		
		}
		
		
		public virtual void OnTriggerEnter(Collider other)
		{
			
			
				vTarget = (Random.insideUnitCircle * raggio) / 6;
				
				Vector3 posizioneTarget = oggettoTarget.position;
				// Unlike DecidiCheFai, the point is not offset by the creature's position, so it
				// lies within raggio / 6 of the world origin.
				posizioneTarget.x = vTarget.x;
				
				
				posizioneTarget.z = vTarget.y;		
				oggettoTarget.position = posizioneTarget;
			
			
			// The forced run lasts one to four seconds before a new decision.
			timeCambio = Time.time + Random.Range(1.0f,4f);
			quelCheFaccio = 3; // TERZO CASO CORRO A BIZZEF
		
		}
		
		public virtual void LookAt()
		{
			// The direction keeps its y component, so the creature also pitches toward a marker at
			// a different height.
			Vector3 temp = oggettoTarget.position - transform.position;
			// non hostare la y! potrebbe incastrarsi l'oggetto!
			Quaternion tar = Quaternion.LookRotation(temp);
			
		
			Quaternion tar2 = Quaternion.Slerp(transform.rotation, tar, Time.deltaTime * damping);
		
		
			transform.rotation = tar2;
		}
}
