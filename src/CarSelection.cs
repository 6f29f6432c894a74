/*
 * Drives the car browsing and purchase screen, keeping the browsed index carNo, the active model
 * in carList and the info panels in step, and storing ownership, the chosen car and the V$ balance
 * in PlayerPrefs. nextCar, prevCar and carSelectionBtn swap the shown model at once but defer the
 * stats panel: MoveOutAnimation slides the bar away, and its completion runs MoveInAnimation,
 * which calls carInfo for the new carNo. carUnlock and carBuy spend "EarnedVDollar" and set the
 * car's flag named in carPlayerPrefsName. carGarageBack saves carNo as "SelectedCar" only when
 * that flag is 1. The per-car arrays need at least ten entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour {

	public MenuManager menuManager;
	public GameObject[] carList;
	public int carNo;
	public Text carName;
	public int[] carPrice;
	public int[] carXPPrice;
	public string[] carPlayerPrefsName;
	public Customizations[] customizations;
	public MeshRenderer[] carBody;
	public ColorPicker colorPicker;
	public Text carPriceTxt, carXPPriceTxt;
	public GameObject carPriceInfo;
	public GameObject PopInsufficient;
	public GameObject popCongratulation;
	public GameObject CarBuyBtn;
	public GameObject carInfoBar;
	public string[] carSpeed;
	public Text txtCarSpeed;
	public Image imgBarSpeed;
	public float[] barSpeedVal;
	public int carPriceRemaining;
	public int carXpRemaining;
	public GameObject carUnlockBar;
	public Button btnUnlockCar;
	public GameObject popUnlock;
	public GameObject popInsufficent;
	public Text txtXp;

	/// <summary>
	/// Read only in Update, where each "carSelect" value picks one of these objects, not in numeric
	/// order: value 1 uses car_2 and value 10 uses car_4.
	/// </summary>
	public GameObject car_1, car_2, car_3, car_4, car_5, car_6, car_7, car_8, car_9, car_10;

	private int carSelected;
	/// <summary>
	/// Read once in Start, so XP gained while this object is alive does not count toward the Update
	/// thresholds.
	/// </summary>
	private int xP;
	/// <summary>
	/// Id of the latest move-out tween, kept so the next car switch can cancel it.
	/// </summary>
	private int idAnimation;
	// Use this for initialization
	void Start () 
	{
		// A missing key of either pair resets both, so the index and the name never come from
		// different saves; a first run lands on index 0, shown as "Car 1".
		if (!PlayerPrefs.HasKey ("SelectedCar") || !PlayerPrefs.HasKey("SelectedCarName")) 
		{
			PlayerPrefs.SetInt ("SelectedCar", 0);
			PlayerPrefs.SetString ("SelectedCarName", "Car 1");

		}
	
		carInfo(PlayerPrefs.GetInt ("SelectedCar"));

		xP = PlayerPrefs.GetInt ("xP");

		carList [PlayerPrefs.GetInt ("SelectedCar")].SetActive (true);
		carName.text = PlayerPrefs.GetString ("SelectedCarName");
		carNo = PlayerPrefs.GetInt ("SelectedCar");
	}

	// Update is called once per frame
	void Update () 
	{
		// Polled every frame: each "carSelect" value from 1 to 10 is matched to one car. When that
		// car's purchase flag is 1 or xP reaches its threshold (75, 230, up to 3500), the value is
		// written to "carpp" and the car's Customizations check runs. Value 1 needs no check, and
		// any other value does nothing.
		carSelected = PlayerPrefs.GetInt ("carSelect");

		if (carSelected == 1) 
		{
			PlayerPrefs.SetInt ("carpp", 1);
			// The slot is overwritten with the component taken from the car object each frame,
			// before the check runs.
			customizations[0] = car_2.GetComponent<Customizations>();
			customizations[0].chkSelectingCar();
		}
		if(carSelected == 2)
		{
			int earn = PlayerPrefs.GetInt ("purchsdSirralog");

			if (earn == 1 || xP >= 75) 
			{
				PlayerPrefs.SetInt ("carpp", 2);
				customizations[1] = car_5.GetComponent<Customizations>();
				customizations[1].chkSelectingCar();
			}
		}
		if (carSelected == 3) 
		{
			int earn = PlayerPrefs.GetInt ("car6");

			if(earn == 1 || xP >= 230)
			{
				PlayerPrefs.SetInt ("carpp", 3);
				customizations[2] = car_7.GetComponent<Customizations>();
				customizations[2].chkSelectingCar();
			}
		}
		if (carSelected == 4) 
		{
			int earn = PlayerPrefs.GetInt ("car7");

			if(earn == 1|| xP >= 400 )
			{

				PlayerPrefs.SetInt ("carpp", 4);
				customizations[3] = car_6.GetComponent<Customizations>();
				customizations[3].chkSelectingCar();
			}
		}
		if(carSelected == 5)
		{
			int earn = PlayerPrefs.GetInt ("purchsdCusata");

			if (earn ==1  || xP >= 700) 
			{
				PlayerPrefs.SetInt ("carpp", 5);
				customizations[4] = car_3.GetComponent<Customizations>();
				customizations[4].chkSelectingCar();
			}
		}
		if(carSelected == 6)
		{
			int earn = PlayerPrefs.GetInt ("car11");

			if (earn == 1|| xP >= 1050)
			{
				PlayerPrefs.SetInt ("carpp", 6);
				customizations[5] = car_1.GetComponent<Customizations>();
				customizations[5].chkSelectingCar();
			}
		}
		if(carSelected == 7)
		{
			int earn = PlayerPrefs.GetInt ("purchsdNumati");

			if (earn == 1 || xP >= 1500) 
			{
				PlayerPrefs.SetInt ("carpp", 7);
				customizations[6] = car_9.GetComponent<Customizations>();
				customizations[6].chkSelectingCar();
			}
		}
		if(carSelected == 8)
		{
			int earn = PlayerPrefs.GetInt ("car8");

			if (earn == 1 ||xP >= 2050) 
			{
				PlayerPrefs.SetInt ("carpp", 8);
				customizations[7] = car_10.GetComponent<Customizations>();
				customizations[7].chkSelectingCar();
			}
		}
		if(carSelected == 9)
		{
			int earn = PlayerPrefs.GetInt ("car9");

			if ( earn == 1 || xP >= 2650) 
			{
				PlayerPrefs.SetInt ("carpp", 9);
				customizations[8] = car_8.GetComponent<Customizations>();
				customizations[8].chkSelectingCar();
			}
		}
		if(carSelected == 10)
		{
			int earn = PlayerPrefs.GetInt ("car10");

			if (earn == 1||xP >= 3500) 
			{
				PlayerPrefs.SetInt ("carpp", 10);
				customizations[9] = car_4.GetComponent<Customizations>();
				customizations[9].chkSelectingCar();
			}
		}

	}//Update()

	public void CarSelectionStart()
	{
		// The label is built from the index, so carNo 0 reads "Car 1"; carPriceInfoM then shows or
		// hides the price and buy controls according to ownership.
		carName.text = "Car " + (carNo + 1).ToString ();
		carPriceInfoM (carNo);
	}
	//Animation before switching cars
	public void nextCar()
	{
		// Stops the previous move-out so rapid presses do not stack; the new tween starts from
		// wherever the bar currently sits, since MoveOutAnimation reads anchoredPosition on each
		// call.
		LeanTween.cancel (idAnimation);
		MoveOutAnimation ();
		carList [carNo].SetActive (false);
		// Wraps after the last of ten cars: carNo 9 becomes 10, then 0.
		carNo++;
		if(carNo == 10)
		{
			carNo=0;	
		}
		carList [carNo].SetActive (true);
		carName.text = "Car " + (carNo + 1).ToString ();

	}//nextCar()


	//Do the next car move out(close) animation
	void MoveOutAnimation()
	{
		// Slides the info bar to MoveUI.startPost in 0.5 s. The id is stored so a later switch can
		// cancel it, and MoveInAnimation runs only when this tween completes.
		idAnimation =LeanTween.value (
						carInfoBar,
						carInfoBar.GetComponent<RectTransform>().anchoredPosition,
						carInfoBar.GetComponent<MoveUI>().startPost,
						0.5f
			).setOnUpdate((Vector2 val)=>{
					carInfoBar.GetComponent<RectTransform>().anchoredPosition = val;
				}).setOnComplete(MoveInAnimation)
				.setEase(LeanTweenType.easeInBack).id;
	}//MoveOutAnimation()

	//Do the next car move in(open) animation
	void MoveInAnimation()
	{
		// carNo has already changed by the time this runs, so the stats refreshed here belong to
		// the newly shown car.
		carInfo(carNo);
		// This tween's id is not kept, so a later switch cancels only the move-out, not a slide-in
		// that is still running.
		LeanTween.value (
						carInfoBar,
						carInfoBar.GetComponent<RectTransform>().anchoredPosition,
						carInfoBar.GetComponent<MoveUI>().lastPost,
						0.5f
			).setOnUpdate((Vector2 val)=>{
					carInfoBar.GetComponent<RectTransform>().anchoredPosition = val;
					
				})
				.setEase(LeanTweenType.easeOutBack);
		
	}//MoveInAnimation()


	//Animation before switching cars
	public void prevCar()
	{
		LeanTween.cancel (idAnimation);
		MoveOutAnimation ();
		carList [carNo].SetActive (false);
		carNo--;
		// Wraps below the first car: carNo 0 becomes -1, then 9.
		if(carNo == -1)
		{
			carNo=9;	
		}
		carList [carNo].SetActive (true);
		carName.text = "Car " + (carNo + 1).ToString ();

	}//prevCar()

	//Car selection from bottom bar 
	public void carSelectionBtn(int no)
	{
		
		LeanTween.cancel (idAnimation);
		MoveOutAnimation ();
		carList [carNo].SetActive (false);
		// There is no wrap or range check here, so no must be a valid carList index.
		carNo = no ;
		carList [carNo].SetActive (true);
		carName.text = "Car " + (carNo + 1).ToString ();

	}//carSelectionBtn()

	//Showing car detail in selection screen
	public void carInfo(int CarNo)
	{
		
		txtCarSpeed.text = carSpeed [CarNo].ToString ();
		imgBarSpeed.fillAmount= barSpeedVal[CarNo];

		// Both values are gaps still to close: a price of 5000 with 3200 earned gives 1800, and an
		// XP price of 400 with 450 XP gives -50.
		carPriceRemaining = carPrice[CarNo] -PlayerPrefs.GetInt("EarnedVDollar");
		carXpRemaining = carXPPrice[CarNo]-PlayerPrefs.GetInt("xP");

		// Car 0, any car whose XP gap is below 1, and any car already flagged count as unlocked.
		// The flag is written so that later checks, such as carGarageBack, treat the car as owned.
		if (carXpRemaining < 1 || CarNo == 0 || PlayerPrefs.GetInt(carPlayerPrefsName[CarNo]) == 1) 
		{
			carUnlockBar.SetActive (false);
			PlayerPrefs.SetInt(carPlayerPrefsName[CarNo],1);

		}

		else
		{
			carUnlockBar.SetActive (true);
			// Shows the full price, but only the XP still missing.
			carPriceTxt.text = carPrice [CarNo].ToString ();
			carXPPriceTxt.text = carXpRemaining.ToString ();
		}
	}//carInfo()

	//unlocking cars 
	public void carUnlock()
	{
		// Worked out again for the current carNo, since carInfo runs only once the info bar has
		// slid out.
		carPriceRemaining = carPrice[carNo] -PlayerPrefs.GetInt("EarnedVDollar");
		// Below 1 means the balance covers the price: a price of 2000 with 2500 earned gives -500,
		// leaving a balance of 500 after the deduction.
		if (carPriceRemaining < 1) 
		{
			PlayerPrefs.SetInt ("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar")-carPrice[carNo]);
			popUnlock.SetActive (true);
			// Pops the dialog by scaling it to 1, then SetAlphaPopUnlock dims its image once the
			// scale finishes.
			LeanTween.scale (popUnlock,new Vector3(1f,1f,1f),0.4f).setOnComplete (SetAlphaPopUnlock).setEase (LeanTweenType.easeSpring);
			carUnlockBar.SetActive (false);
			txtXp.text=PlayerPrefs.GetInt("EarnedVDollar").ToString();
			PlayerPrefs.SetInt(carPlayerPrefsName[carNo],1);

		}
		else {
			popInsufficent.SetActive (true);
			LeanTween.scale (popInsufficent,new Vector3(1f,1f,1f),0.4f).setOnComplete (SetAlphaPopInsufficient).setEase (LeanTweenType.easeSpring);
		}
	}

	void SetAlphaPopUnlock()
	{
		// Color is a struct, so it is copied, changed and assigned back; alpha 0.4 leaves the
		// popup image partly transparent.
		Color tempColor = popUnlock.GetComponent<Image> ().color;
		tempColor.a = 0.4f;
		popUnlock.GetComponent<Image> ().color = tempColor;
	}

	void SetAlphaPopInsufficient()
	{
		Color tempColor = popInsufficent.GetComponent<Image> ().color;
		tempColor.a = 0.4f;
		popInsufficent.GetComponent<Image> ().color = tempColor;
	}
	//Showing car detail in garage
	void carPriceInfoM(int carNo)
	{
		// Unowned cars show stats, price info and the buy button; owned cars hide both price info
		// and the button.
		if (PlayerPrefs.GetInt (carPlayerPrefsName [carNo]) != 1) 
		{
			
			txtCarSpeed.text = carSpeed [carNo].ToString ();
			Debug.Log ("Speed: "+carSpeed [carNo].ToString ());
			imgBarSpeed.fillAmount= barSpeedVal[carNo];
			
			carPriceInfo.SetActive (true);
			CarBuyBtn.SetActive (true);
		} 
		else 
		{
			carPriceInfo.SetActive (false);
		

			CarBuyBtn.SetActive (false);


		}
		// Runs for owned and unowned cars alike, and points the color picker at this index's body
		// renderer.
		customizations[carNo].chkSelectingCar();
		colorPicker.car = carBody [carNo];
	}//carPriceInfoM()

	//Buying cars
	public void carBuy()
	{
		// Unlike carUnlock, this compares the balance directly; a balance equal to the price is
		// enough to buy.
		if (PlayerPrefs.GetInt ("EarnedVDollar") >= carPrice [carNo])
		{
			PlayerPrefs.SetInt ("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar")-carPrice[carNo]);

			menuManager.xpCoinVD ();

			PlayerPrefs.SetInt (carPlayerPrefsName [carNo], 1);

			popCongratulation.SetActive (true);
			carPriceInfo.SetActive (false);
			CarBuyBtn.SetActive (false);

		}
		else
		{
			PopInsufficient.SetActive (true);
		}

	}//carBuy

	//Car save before get back to the garage 
	public void carGarageBack()
	{
		// An unowned car cannot be kept: its model is hidden, and carNo and the label revert to
		// the saved selection. An owned car is saved as the selection together with its label,
		// which is the "Car N" text built from carNo.
		if (PlayerPrefs.GetInt (carPlayerPrefsName [carNo]) != 1)
		{
			carList [carNo].SetActive (false);
			carName.text = PlayerPrefs.GetString ("SelectedCarName");
			carNo = PlayerPrefs.GetInt ("SelectedCar");

			menuManager.garageCloseBool (true);
		}
		else
		{

			PlayerPrefs.SetInt ("SelectedCar", carNo);
			PlayerPrefs.SetString ("SelectedCarName", carName.text);
			menuManager.garageCloseBool (true);

		}
	}//carGarageBack()


}//class
