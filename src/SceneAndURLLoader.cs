/*
 * Serves UI callbacks: SceneLoad closes the child PauseMenu found at Awake before loading the
 * named scene, and LoadURL opens a link.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneAndURLLoader : MonoBehaviour
{
    PauseMenu m_PauseMenu;

    void Awake()
    {
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }

    public void SceneLoad(string sceneName)
    {
        m_PauseMenu.MenuOff();
        Application.LoadLevel(sceneName);
    }

    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }
}
