/*
 * On start and on every spawnCop call, clones carInUse at the spawn point, switches it from
 * standard to random input, and names it "copCar".
 */
using UnityEngine;

public class copInstantiation : MonoBehaviour {

	public GameObject carInUse;
	public GameObject spawnPoint;
	GameObject copCar;

	// Use this for initialization
	void Start () {
		copCar = Instantiate (carInUse,spawnPoint.transform.position,spawnPoint.transform.rotation) as GameObject;
		// carInUse now refers to the new clone, so the next spawn copies this car in its current
		// state rather than the first one.
		carInUse = copCar;
		copCar.GetComponent<EVP.VehicleStandardInput> ().enabled = false;
		copCar.GetComponent<EVP.VehicleRandomInput> ().enabled = true;
		carInUse.name = "copCar";
	}

	public void spawnCop(){ 
		copCar = Instantiate (carInUse,spawnPoint.transform.position,spawnPoint.transform.rotation) as GameObject;
		carInUse = copCar;
		copCar.GetComponent<EVP.VehicleStandardInput> ().enabled = false;
		copCar.GetComponent<EVP.VehicleRandomInput> ().enabled = true;
		carInUse.name = "copCar";
	} 
}
