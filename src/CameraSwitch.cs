/*
 * NextCamera activates the next entry of objects, deactivates the rest and wraps to the start
 * after the last, and the active entry's name is shown in text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;
    public Text text;

    int m_CurrentActiveObject = 0;

    void OnEnable()
    {
        text.text = objects[m_CurrentActiveObject].name;
    }

    public void NextCamera()
    {
        // With 3 objects and a current index of 2, the next index wraps to 0.
        int nextactiveobject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == nextactiveobject);
        }

        m_CurrentActiveObject = nextactiveobject;

        text.text = objects[m_CurrentActiveObject].name;
    }
}
