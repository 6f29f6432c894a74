/*
 * Gives the object an AudioSource holding sound when none exists and, on each left click, casts a
 * ray from the main camera up to 100 units.
 */
using UnityEngine;

public class BtnPress6BuyVD : MonoBehaviour {
	public AudioClip sound;
	public GoogleBilling gBillingScript;
	// Use this for initialization
	void Awake()
	{
		if (this.gameObject.GetComponent<AudioSource>() == null) 
		{
			this.gameObject.AddComponent<AudioSource>();
			this.gameObject.GetComponent<AudioSource>().clip = sound;
			this.gameObject.GetComponent<AudioSource>().Stop();
		}
	}
	void Update () 
	{
		Ray ray;
		RaycastHit hit;
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0))
		{
			if (Physics.Raycast (ray, out hit, 100)) 
			{
			}
		}
	}
}
