/*
 * Each shop button writes a number from 1 to 5 into the PlayMaker FSM int purchaseChk, which tells
 * the shop state machine which purchase was chosen.
 */
using UnityEngine;

public class PlaymakerHandler : MonoBehaviour {

	public PlayMakerFSM shopFsm;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Purchase1_99()
	{
		
		shopFsm.FsmVariables.FindFsmInt ("purchaseChk").Value = 1;

	}

	public void Purchase2_99()
	{		
		shopFsm.FsmVariables.FindFsmInt ("purchaseChk").Value = 2;
	}

	public void Purchase3_99()
	{		
		shopFsm.FsmVariables.FindFsmInt ("purchaseChk").Value = 3;		
	}

	public void Purchase4_99()
	{		
		shopFsm.FsmVariables.FindFsmInt ("purchaseChk").Value = 4;		
	}

	public void Purchase11_99()
	{		
		// Writes 5, the next number in the sequence.
		shopFsm.FsmVariables.FindFsmInt ("purchaseChk").Value = 5;		
	}


}
