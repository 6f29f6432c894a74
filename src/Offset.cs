/*
 * Scrolls the mesh's main texture each frame by value (and by valueY when bothXY is set), so the
 * scroll speed depends on the frame rate.
 */
using UnityEngine;

public class Offset : MonoBehaviour
{
	public MeshRenderer myMat;
	public bool bothXY;
	public float value=0.02f;
	public float valueY=0.02f;

	void Update () 
	{
		if (bothXY == true) 
		{
			myMat.material.mainTextureOffset += new Vector2 (value, valueY);
		} 
		else 
		{
			myMat.material.mainTextureOffset += new Vector2 (value, 0f);
		}
	}
}
