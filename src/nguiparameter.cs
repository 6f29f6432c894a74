/*
 * Declares a component whose single public method does nothing.
 */
using UnityEngine;

public class nguiparameter : MonoBehaviour {
	public void nguiparameterExample () {
	}
}
