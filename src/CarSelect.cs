/*
 * Cycles the showroom through car models, one active at a time. The static CARIndex wraps both
 * ways across CARMeshObjs, and each step points the color picker at the new car body and updates
 * "carSelect". XPRem, VDReqArr and playerprefArr are indexed with CARIndex, so each must be at
 * least as long as CARMeshObjs. They decide whether the locked tags with remaining XP and price
 * appear or the unlocked tag does.
 */
using UnityEngine;
public class CarSelect : MonoBehaviour
{
	public GameObject[] CARMeshObjs;
	public static int CARIndex = 0;
	public static int TagIndex ;

	public GameObject[] TagMeshObjs;
	public TextMesh XPTag;
	public TextMesh VDReq;
	public GameObject XPmesh;
	public GameObject VDmesh;
	public ColorPicker carForColor;
	
	public int []XPRem;
	public string []VDReqArr;
	public string []playerprefArr;



	int buy;

	void Start () 
	{
		// Starts at index 0 with carSelect 1, the picker on Car_2's body under CarRotate, and the
		// unlocked tag shown without checking XP.
		CARIndex = 0;
		TagIndex = 0;
		PlayerPrefs.SetInt ("carSelect", CARIndex + 1);
		carForColor.car = GameObject.Find ("CarRotate").transform.Find ("Car_2/CarBody").GetComponent<MeshRenderer> ();
		TagMeshObjs[0].SetActive(false);
		TagMeshObjs[1].SetActive(true);
		XPmesh.SetActive (false);
		VDmesh.SetActive (false);
	}

	public void showNextBIKE()
	{
			
		CARIndex++;
		// With 11 models, moving on from index 10 gives 11, which wraps to 0.
		if(CARIndex > CARMeshObjs.Length-1)
		{
			CARIndex = 0;
		}
		for(int i=0; i<= CARMeshObjs.Length-1; i++)
		{
			CARMeshObjs[i].SetActive(false);
		}
		CARMeshObjs[CARIndex].SetActive(true);
		carForColor.car = CARMeshObjs[CARIndex].transform.Find ("CarBody").GetComponent<MeshRenderer> ();
		// The Play handlers read the shown car as "carSelect", counted from 1.
		PlayerPrefs.SetInt ("carSelect", CARIndex + 1);
		// A key that was never set reads 0, which counts as not bought.
		buy = PlayerPrefs.GetInt(playerprefArr[CARIndex]);
		// With XPRem 150 and xP 100, 50 remain and the car is not bought, so the locked tags show
		// "50" and the price. With xP 150, nothing remains and the unlocked tag shows.
		if (XPRem[CARIndex] - PlayerPrefs.GetInt("xP") <= 0 || buy == 1) {
			TagMeshObjs[0].SetActive(false);
			TagMeshObjs[1].SetActive(true);
			XPmesh.SetActive(false);
			VDmesh.SetActive (false);
			XPTag.text = "";
			VDReq.text = "";

		}else
		{
			XPmesh.SetActive(true);
			VDmesh.SetActive (true);
			TagMeshObjs[0].SetActive(true);
			TagMeshObjs[1].SetActive(false);
			XPTag.text = (XPRem[CARIndex] - PlayerPrefs.GetInt("xP")).ToString();
			VDReq.text = VDReqArr[CARIndex];
			
		}
		
	}
	
	public void showPreviousBIKE()
	{

		CARIndex--;
		// Stepping back from index 0 wraps to the last model.
		if(CARIndex < 0)
		{
			CARIndex = CARMeshObjs.Length-1;
			
		}
		for(int i=0; i<= CARMeshObjs.Length-1; i++)
		{
			CARMeshObjs[i].SetActive(false);
		}
		CARMeshObjs[CARIndex].SetActive(true);
		carForColor.car = CARMeshObjs[CARIndex].transform.Find ("CarBody").GetComponent<MeshRenderer> ();
		// The Play handlers read the shown car as "carSelect", counted from 1.
		PlayerPrefs.SetInt ("carSelect", CARIndex + 1);
		buy = PlayerPrefs.GetInt(playerprefArr[CARIndex]);
		if (XPRem[CARIndex] - PlayerPrefs.GetInt("xP") <= 0 || buy == 1) {
			TagMeshObjs[0].SetActive(false);
			TagMeshObjs[1].SetActive(true);
			XPmesh.SetActive(false);
			VDmesh.SetActive (false);
			XPTag.text = "";
			VDReq.text = "";
		}else
		{
			XPmesh.SetActive(true);
			VDmesh.SetActive (true);
			TagMeshObjs[0].SetActive(true);
			TagMeshObjs[1].SetActive(false);
			XPTag.text = (XPRem[CARIndex] - PlayerPrefs.GetInt("xP")).ToString();
			VDReq.text = VDReqArr[CARIndex];
		}
		
	}
}
