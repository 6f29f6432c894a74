using UnityEngine;
using ArabicSupport;

public class TranslationDrpDown : MonoBehaviour {
	public string[] translationEng;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
