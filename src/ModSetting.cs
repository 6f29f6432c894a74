/*
 * Writes a mode value to the "mod" preference: 1 on start, 2 or 3 on call.
 */
using UnityEngine;

public class ModSetting : MonoBehaviour {

	void Start () {
	
		PlayerPrefs.SetInt ("mod", 1);

	}
	
	public void SetNoTrafficMod()
	{
		PlayerPrefs.SetInt ("mod", 2);
	
	}
	
	public void SetTrafficMod()
	{
		PlayerPrefs.SetInt ("mod", 3);
	
	}
}
