/*
 * Handles a menu scene's buttons: loading other scenes, opening the store page, showing or hiding
 * two star-rating panels, and mailing feedback with an image attached.
 */
using UnityEngine;
using System;
using SA.Common.Pattern;
using SA.Common.Models;
using Extensions = SA.Common.Data.Extensions;
using UnityEngine.UI;

public class Scene8LevelManager : MonoBehaviour
{
    public GameObject star1UI, star2UI;
	public Texture2D imageForPosting;
	public Text Title1;
	public Text Description1;
	public Text Title2;
	public Text Description2;
	String backLevel;

    // Use this for initialization
    void Start ()
	{
		// The previous scene's name is read before it is overwritten with this scene's name, so
		// back returns to the scene the player came from.
		backLevel = PlayerPrefs.GetString("LoadedScene");
		PlayerPrefs.SetString("LoadedScene", Application.loadedLevelName);
	}
	
	public void back()
	{
		Application.LoadLevel(backLevel);
	}
	
	public void menu()
	{
		PlayerPrefs.SetInt("BackBtn", 2);
		
		Application.LoadLevel("Menu 1");
	}
	
	public void rateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.Selrovia.CarSimulator3D&hl=en");
	}
	
	public void freeVD()
	{
		Application.LoadLevel("Scene5FreeVD");
	}

    public void Star1()
    {
        star1UI.SetActive(true);
    }

    public void Star2()
    {
        star2UI.SetActive(true);
    }

    public void CloseStar1()
    {
        star1UI.SetActive(false);
    }

    public void CloseStar2()
    {
        star2UI.SetActive(false);
    }
	
	/// <summary>
	/// Each submit reads only its own panel's Title and Description fields, so 1-star and 2-star
	/// feedback stay separate.
	/// </summary>
	public void Submit1 () 
	{
		AndroidSocialGate.SendMail ("Hello 1Star", Description1.text, Title1.text, "feedback@studio.example", imageForPosting);
	}
	
	public void submit2 ()
	{
		// Uses the same image and recipient as Submit1 and differs only in the fields and the
		// first text.
		AndroidSocialGate.SendMail ("Hello 2Star", Description2.text, Title2.text, "feedback@studio.example", imageForPosting);
	}
	
}
