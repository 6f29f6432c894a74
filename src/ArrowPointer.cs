using UnityEngine;

public class ArrowPointer : MonoBehaviour
{
    public Transform winningPoint;
	
	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        // Re-aimed every frame so the arrow stays on the goal as things move.
        transform.LookAt(winningPoint);
    }
}
