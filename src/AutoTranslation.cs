/*
 * Translates the single English textValue into one language after another and stores each result
 * in trans.translation. When isDebug is on, each successful reply saves the text at the current
 * index, advances index and calls Start again, which requests the next langCode entry. The chain
 * ends when index reaches 16, a request fails or isDebug is off.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using System.Collections;
using UnityEngine.UI;

public class AutoTranslation : MonoBehaviour
{
    public bool isDebug;
    public bool isRunning;
    public bool translate;
	public string[] langCode;
	public int index =0;
    //Translation to be translated
	public Translation trans;
	public Text txt;
	public string textValue;
	public string[] tipsText;
	public string[] tipsEng;
    string translatedText = string.Empty;
    // Use this for initialization
    void Start()
    {
		StartCoroutine(Process(langCode[index], textValue));
    }

    // Update is called once per frame
    void Update()
    {
    }

    public IEnumerator Process(string targetLang, string sourceText)
    {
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
                        trans.translation[index] = translatedText;
                        index++;
                        translate = true;
						// Restarting here chains the requests in order, so langCode must hold an
						// entry for every index the chain reaches.
						Start();
                    }
                }
            }
        }
    }
}
