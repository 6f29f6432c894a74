/*
 * On start, slides the object to a fixed left or right position with a half-second spring ease,
 * chosen by its name; other names stay put.
 */
using UnityEngine;

public class MoveInOut : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
		if(this.gameObject.name == "SP"){
			
			
			iTween.MoveTo(this.gameObject,iTween.Hash("position",new Vector3(-3.2f, 2.4f, -0.75f),"time",0.5f,"easetype","Spring"));

			
		}
		
		
		if(this.gameObject.name == "MP"){
			
			
			iTween.MoveTo(this.gameObject,iTween.Hash("position",new Vector3(3.2f, 2.4f, -0.75f),"time",0.5f,"easetype","Spring"));

			
		}
		
	
	}
	

}
