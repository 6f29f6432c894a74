/*
 * Each component instance creates one copy of the menuUI prefab when it wakes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuSceneLoader : MonoBehaviour
{
    public GameObject menuUI;
    private GameObject m_Go;
    void Awake()
    {
        if (m_Go == null)
        {
            m_Go = Instantiate(menuUI) as GameObject;
        }
    }
}
