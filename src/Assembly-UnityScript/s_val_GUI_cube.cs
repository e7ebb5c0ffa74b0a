/*
 * Each frame, copies the controlled object's world x, y and z position into three TextMesh labels,
 * one per axis.
 */
using System;
using UnityEngine;

[Serializable]
public class s_val_GUI_cube : MonoBehaviour
{
	public GameObject guiValorex;

	public GameObject guiValorey;

	public GameObject guiValorez;

	public GameObject oggettoContollato;

	private float parametrox;

	private float parametroy;

	private float parametroz;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		parametrox = oggettoContollato.transform.position.x;
		parametroy = oggettoContollato.transform.position.y;
		parametroz = oggettoContollato.transform.position.z;
		// float.ToString() uses the current culture and default precision, so 1.5 may appear as
		// "1,5" in some locales.
		string xText = parametrox.ToString();
		((TextMesh)guiValorex.GetComponent(typeof(TextMesh))).text = xText;
		string yText = parametroy.ToString();
		((TextMesh)guiValorey.GetComponent(typeof(TextMesh))).text = yText;
		string zText = parametroz.ToString();
		((TextMesh)guiValorez.GetComponent(typeof(TextMesh))).text = zText;
	}

	public virtual void Main()
	{
	}
}
