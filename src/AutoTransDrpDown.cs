/*
 * Fetches English translations of the textValue entries from the Google Translate web endpoint and
 * writes each result into trans.translationEng at the position of its source text. Start launches
 * one coroutine per entry. Each coroutine fixes its target slot from the shared indexTxt counter
 * before its request is sent, so replies that arrive out of order still land in the right place.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine.UI;

public class AutoTransDrpDown : MonoBehaviour
{
    public bool isDebug;
    public bool isRunning;
    public bool translate;
    public string[] langCode;
    public int index = 0;
    public int indexTxt;
    //Translation to be translated
    public TranslationDrpDown trans;
    public Dropdown drpDownLang;
    public string[] textValue;
    string translatedText = string.Empty;
    
    // Use this for initialization
    void Start()
    {
        if (langCode[index] == "en")
        {
            // Runs for exactly 16 entries, so textValue needs at least 16 items and
            // trans.translationEng needs slots from the starting indexTxt up to 15 past it.
            for (int i = 0; i < 16; i++)
            {
                Debug.Log("TextValue: " + i + " " + textValue[i]);
                StartCoroutine(Process("en", textValue[i]));
                indexTxt++;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public IEnumerator Process(string targetLang, string sourceText)
    {
        // Code before the first yield runs inside StartCoroutine, so this reads indexTxt before
        // Start increments it: with indexTxt starting at 0, the loop's calls get slots 0 through
        // 15.
        int slot = indexTxt;
        string url = "https://translate.googleapis.com/translate_a/single?" +
        "client=gtx&" +
        "sl=" + "en" +
        "&tl=" + targetLang +
        "&dt=t&q=" + WWW.EscapeURL(sourceText);
        WWW www = new WWW(url);
        yield return www;
        if (www.isDone)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                JSONNode jsonData = JSONNode.Parse(www.text);
                translatedText = jsonData[0][0][0];
               
                if (isDebug)
                {
                    if (index < 16)
                    {
                        if (index == 0)
                        {
                            trans.translationEng[slot] = translatedText;
                            print(translatedText);
                        }
                        translate = true;
                    }
                }
            }
        }
    }
}
