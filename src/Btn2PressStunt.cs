using UnityEngine;
using System.Collections;

public class Btn2PressStunt : MonoBehaviour
{
    public GameObject path2;
    bool btn2Pressed = false;
    // Use this for initialization
    void Start()
    {
        path2.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (!btn2Pressed)       // if btn has already been pressed -> you can't trigger the respawning event
        {
            if (other.gameObject.name == "MainBody")
            {
                // Sinks the button 2 units until HoldPath1 raises it after 15 seconds.
                this.gameObject.transform.Translate(0, -2, 0);
                path2.SetActive(true);
                btn2Pressed = true;
                // Started by name, so this string must match the coroutine method below.
                StartCoroutine("HoldPath1");
            }
        }
    }
    IEnumerator HoldPath1()
    {
        yield return new WaitForSeconds(15);
        this.gameObject.transform.Translate(0, 2, 0);
        path2.SetActive(false);
        btn2Pressed = false;
    }
}
