using UnityEngine;

[System.Serializable]
public class s_ritara_gui : MonoBehaviour
{
	// VARIABILI DI AGGANCIO DEI RAPPORTO WIDTH E HEIGHT
	public float widthRef; 
    public float heightRef;
	
	float w; // le dimensioni della schemra ( risoluzione iphone);
	float h;
	
	
	float rapportow; // per riportare il tutto a 480 / 0.75 ratio;
	float rapportoh;
	
	
	
	public virtual void Start()
	{
		w = Screen.width;// le dimensioni della schemra ( risoluzione iphone);
		
		// Height comes from the width at 4:3, not from the screen. Example: width 480 gives 640.
		h = (w * 4) / 3;
		
		rapportow = w/widthRef; // per riportare il tutto a 480 / 0.75 ratio;
		rapportoh = h/heightRef;
		
		
		// GO to transform.. 
		
		Vector3 posizione = transform.position;
		// Scales world x and y once, at start. Z is untouched.
		posizione.x = posizione.x * rapportow;
		posizione.y = posizione.y * rapportoh;
		transform.position = posizione;
		
		// New Relative Position 
	}
	
	public virtual void Update () {}
}
