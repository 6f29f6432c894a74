/*
 * Lets the player paint the browsed car by dragging over a color-map image. Between DragStart and
 * DragDone, Update samples the texture under the pointer and applies that color to the body mesh
 * at carSelection.carNo. SprayOffGO shows or hides the two spray objects together.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ColorPicker : MonoBehaviour {

	public MenuManager LM;
	public Camera uiCam;
	public bool dragging = false;
	public Texture2D ColorMap;
	public MeshRenderer car;
	public GameObject SprayOff,SprayUiOn;

	private Color CurrentColor;
	public AudioSource audioTmp;
	public MeshRenderer[] carsMesh;
	public CarSelection carSelection;

	// Use this for initialization
	void Start () 
	{
		// The cast gives null if the RawImage holds a texture that is not a Texture2D.
		ColorMap=GetComponent<RawImage>().texture as Texture2D;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(dragging)
		{
			PointerEventData cPED = new PointerEventData (EventSystem.current);
			cPED.position = Input.mousePosition;

			List<RaycastResult> aResultsList = new List<RaycastResult>();
			EventSystem.current.RaycastAll (cPED,aResultsList);

			if(aResultsList.Count>0)
			{
				// Paints only when the topmost UI hit is the object named "ColorPicker", so any UI
				// lying over it blocks sampling.
				if(aResultsList[0].gameObject.name=="ColorPicker")
				{
					RectTransform rt = GetComponent<RectTransform>();
					Vector2 localCursor;
					if(!RectTransformUtility.ScreenPointToLocalPointInRectangle (rt,Input.mousePosition,uiCam,out localCursor))
					{
						return;
					}

					float x = localCursor.x;
					float y = localCursor.y;

					// Maps a 400 by 200 local area onto a 512 by 256 texture: local (200, 100)
					// becomes pixel (256, 128).
					x=x*512/400;
					y=y*256/200;

					Color c =ColorMap.GetPixel((int)x,(int)y);

                    // Changing sharedMaterial recolors every renderer that uses that material.
                    carsMesh[carSelection.carNo].sharedMaterial.SetColor("_Color", c);

                }//if(aResultsList[0].gameObject.name=="ColorPicker")
            }//if(aResultsList.Count>0)           

         
        }//if(dragging)
		
	}//Update()

	public void DragStart()
	{
		dragging = true;
	}//DragStart
	
	public void DragDone()
	{
		dragging = false;
	}//DragDone()

	public void SprayOffGO()
	{

        // Both objects follow SprayOff's current state, so they always switch together.
        if (SprayOff.activeInHierarchy == true)
		{
            SprayOff.SetActive(false);
            SprayUiOn.SetActive(false);
        }
		else
		{

            SprayOff.SetActive (true);
			SprayUiOn.SetActive (true);
        }
	}//SprayOffGO()

}//class
