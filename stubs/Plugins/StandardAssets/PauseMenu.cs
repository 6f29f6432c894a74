// Stand-in of Unity Standard Assets' PauseMenu: MenuOff closes the menu and resumes time.
// Written from the calls in src/, not from the asset's sources.
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
	public void MenuOff() { Time.timeScale = 1; }
}
