/*
 * Slides a UI element from its current anchored position to lastPost with an ease-out-back, each
 * time it is enabled. MoveUIOut eases it back to startPost. Both use animTime after startDelay.
 */
using UnityEngine;

public class MoveUI : MonoBehaviour
{
	public RectTransform myRectT;
	public float animTime;
	public float startDelay;
	public Vector2 startPost;
	public Vector2 lastPost;
	public bool resetOnDisable;
	public bool needResetPos;

	void OnEnable ()
	{
		MoveUIIn ();
	}

	public void MoveUIIn()
	{
		LeanTween.value (myRectT.gameObject, myRectT.anchoredPosition, lastPost, animTime).setDelay (startDelay).setEase (LeanTweenType.easeOutBack).setOnUpdate ((Vector2 val) => 
		{
			myRectT.anchoredPosition = val;
		});
	}

	public void MoveUIOut()
	{
		LeanTween.value (myRectT.gameObject, myRectT.anchoredPosition, startPost, animTime).setDelay (startDelay).setEase (LeanTweenType.easeInBack).setOnUpdate ((Vector2 val) => 
			{
				myRectT.anchoredPosition = val;
			});
	}
}
