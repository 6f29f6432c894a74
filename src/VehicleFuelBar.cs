/*
 * Drives a fuel gauge whose level is the Image fill amount, held between 0 and 1 and saved in
 * PlayerPrefs under fuelAmount. Other scripts call the drain methods. When the fill reaches zero,
 * Update shows the out-of-fuel panels and pauses the player until a refill by ad or by spending
 * 700 earned dollars. The UnFuel flag set to 1 stops draining and restores a full tank on start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using EVP;

public class VehicleFuelBar : MonoBehaviour {

private Image verticle;
public GameObject uiOutOfFuel;
public GameObject uiDisableBtn;
public RigidbodyPause pauseGame;
public GameObject  cashManager;
private CashManager vDollarUpdate;
public GameObject InsufficientVD;
public bool isHeli;



	/// Use this for initialization.
	void Start () {
		verticle = this.GetComponent<Image> ();
        if (PlayerPrefs.HasKey("fuelAmount") == false || PlayerPrefs.GetInt("UnFuel") == 1)
        {
            PlayerPrefs.SetFloat("fuelAmount" , 1);
        }
        verticle.fillAmount = PlayerPrefs.GetFloat("fuelAmount");
        pauseGame = GameObject.Find("myplayer").GetComponent<RigidbodyPause>();
        vDollarUpdate = cashManager.GetComponent<CashManager>();
    }

    /// Update is called once per frame.
    void Update (){
		// The exact zero test works because Image clamps fillAmount to 0..1, so a drain that
		// overshoots stops at 0.
		if (verticle.fillAmount == 0)
		{
			uiDisableBtn.SetActive (true);
			uiOutOfFuel.SetActive (true);
			pauseGame.pause = true;

        }
	}
    
    public void VerticleFuelBar() {
       if( PlayerPrefs.GetInt("UnFuel") != 1 )
        {
             // Each call removes deltaTime/180, so if it is called once per frame a full tank
             // lasts 180 seconds.
             verticle.fillAmount -= Time.deltaTime / 180;
             PlayerPrefs.SetFloat("fuelAmount", verticle.fillAmount);
        }
    }
    public void HoldFuelbar()
    {
        if (PlayerPrefs.GetInt("UnFuel") != 1)
        {
            if (isHeli == false)
            {
                 // Non-helicopter vehicles drain a full tank over 420 seconds, and helicopters
                 // over 180.
                 verticle.fillAmount -= Time.deltaTime / 420;
                 PlayerPrefs.SetFloat("fuelAmount", verticle.fillAmount);
            }
            else
            {
                verticle.fillAmount -= Time.deltaTime / 180;;
                PlayerPrefs.SetFloat("fuelAmount", verticle.fillAmount);
            }
        }
    }

    public void ViewAd(){

        uiDisableBtn.SetActive (false);
		// 100 is clamped to a full tank of 1. The level is not saved here, only on the next drain
		// call.
		verticle.fillAmount = 100f;
		uiOutOfFuel.SetActive (false);
		pauseGame.pause = false;
          
	}

    public void Use700VDollar()
    {
        if (PlayerPrefs.GetInt("EarnedVDollar") >= 700)
        {
            PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") - 700);
            vDollarUpdate.cashUpdate();
            verticle.fillAmount = 100f;
            uiOutOfFuel.SetActive(false);
            uiDisableBtn.SetActive(false);
            pauseGame.pause = false;
        }
        else
        {
            InsufficientVD.SetActive(true);
        }
    }
    public void BuyScene()
    {
        PlayerPrefs.SetInt("BackBtn", 2);
        Application.LoadLevel("Menu 1");
    }
    public void FreeVDScene()
    {
        PlayerPrefs.SetInt("BackBtn", 2);
        Application.LoadLevel("Menu 1");
    }
    public void MainMenu()
    {
        PlayerPrefs.SetInt("BackBtn", 2);
        Application.LoadLevel("Menu 1");
    }
}
