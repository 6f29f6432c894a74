/*
 * Reloads the currently loaded level asynchronously when this UI element is clicked; the clicks
 * arrive through the EventSystem's pointer handling.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LevelReset : MonoBehaviour, IPointerClickHandler {

    public void OnPointerClick(PointerEventData data)
    {
        Application.LoadLevelAsync(Application.loadedLevelName);
    }
	// Update is called once per frame
	void Update () {
	
	}

}
