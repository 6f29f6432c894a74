using UnityEngine;

public class Rotation : MonoBehaviour {

	public float rotSpeed;

	public bool Temp;

	public Vector3 vecForTemp;
	// Update is called once per frame
	void Update () {
		// Temp switches from spinning round the world up axis to spinning round vecForTemp, scaled
		// by rotSpeed per second.
		if(!Temp)
			transform.Rotate(Vector3.up *Time.deltaTime *rotSpeed);
		else
			transform.Rotate(vecForTemp *Time.deltaTime* rotSpeed);
	}

}//class
