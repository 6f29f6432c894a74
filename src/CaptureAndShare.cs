/*
 * Screenshot sharing in two steps. ScreenCapture only sets a flag, and the next OnPostRender does
 * the work once this object's camera has finished rendering. It reads the full screen into an RGB
 * texture and opens an Android share intent. The message text depends on whether the scene is
 * "networkedScene".
 */
using UnityEngine;

public class CaptureAndShare : MonoBehaviour {

	bool _capture;

	public void ScreenCapture()
	{
		_capture = true;
	}

	public void OnPostRender()
	{
		if (_capture) {
			
			
			// Reading here means the frame is already rendered.
			Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
			texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
			texture.Apply();
		
			if(Application.loadedLevelName == "networkedScene")
			{
				AndroidSocialGate.StartShareIntent("Car Simulator 2015","I Got V$ 5000 By Winning This Race in Game Car Simulator 2015: https://play.google.com/store/apps/developer?id=Selrovia&hl=en ", texture, string.Empty);
			}
			else
			{
				AndroidSocialGate.StartShareIntent("Car Simulator 2015","Hey! Friends I am playing this new game, its new car stunt - Car Simulator 2015: https://play.google.com/store/apps/developer?id=Selrovia&hl=en ", texture, string.Empty);
			}

			// Clearing the flag limits each request to a single shared image.
			_capture = false;
		}
	}


}
