/*
 * Drives an unlock offer popup: the entered ID is checked only by length; a match saves the unlock
 * flag, adds currency and shows a confirmation panel, otherwise an error panel appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockAllCar : MonoBehaviour
{
    public GameObject OpenCarUnlockUI;

    public GameObject WrongIdGO;
    public GameObject AllCarUnlock;

    public InputField PlayerId;
    public Text currentVDT;


    private void Start()
    {
        
    }

    public void openOffer()
    {
        OpenCarUnlockUI.SetActive(true);
    }

    public void UnlockAllNow()
    {

        // A 21-character ID passes and 20 or 22 fails; the characters themselves are not checked.
        if (PlayerId.text.Length == 21)
        {
            PlayerPrefs.SetInt("AllUnlock", 2);
            
            // GetInt returns 0 for an unset key, so a first grant leaves exactly 40000, and each
            // further success adds 40000 more.
            PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") + 40000);
            currentVDT.text = PlayerPrefs.GetInt("EarnedVDollar").ToString();

            AllCarUnlock.SetActive(true);
        }
        else
        {
            WrongIdGO.SetActive(true);
        }

    }


    public void ClosePopUnlockCar()
    {
        OpenCarUnlockUI.SetActive(false);
    }

    public void CloseWrongId()
    {
        WrongIdGO.SetActive(false);
    }

    public void CloseAllCarUnlock()
    {
        AllCarUnlock.SetActive(false);
    }

    public void DownLoad()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }
}
