// Stand-in of Unity's engine: the UI (UnityEngine.UI, UnityEngine.EventSystems), immediate-mode GUI
// and text components. Plain: they keep their values. Written from the calls in src/, not from
// Unity's sources.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	/// <summary>A UI transform; the anchored position is its local x, y; its rect is placed around it by the pivot.</summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
	}

	public static class RectTransformUtility
	{
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = screenPoint - (Vector2)rect.position;
			return true;
		}
	}

	public class GUIStyle { }

	public static class GUI
	{
		/// <summary>True when the host clicked inside the button's rect this frame.</summary>
		public static bool Button(Rect position, string text) { return Input.GetMouseButtonDown(0) && position.Contains(Input.mousePosition); }
	}

	public class GUIText : Behaviour { public string text = ""; }
	public class TextMesh : Component { public string text = ""; }
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }

	public class PointerEventData
	{
		public Vector2 position;
		public PointerEventData(EventSystem eventSystem) { }
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; private set; }
		void OnEnable() { current = this; }

		/// <summary>The active UI objects whose rect holds the point, topmost (last drawn) first.</summary>
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			for (int i = Host.objects.Count - 1; i >= 0; i--)
			{
				GameObject go = Host.objects[i];
				var rt = go.transform as RectTransform;
				if (rt != null && go.activeInHierarchy && go.GetComponent<UnityEngine.UI.Graphic>() != null
					&& rt.rect.Contains(eventData.position - (Vector2)rt.position))
					raycastResults.Add(new RaycastResult { gameObject = go });
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic { public string text = ""; }

	public class Image : Graphic
	{
		float m_Fill = 1;
		public Sprite sprite;
		public float fillAmount { get { return m_Fill; } set { m_Fill = Mathf.Clamp01(value); } }
	}

	public class RawImage : Graphic { public Texture texture; }

	public class Selectable : UIBehaviour { public bool interactable = true; }
	public class Button : Selectable { }
	public class Toggle : Selectable { public bool isOn = true; }
	public class Slider : Selectable { public float value; }
	public class Dropdown : Selectable { public int value; }
	public class InputField : Selectable { public string text = ""; }
}
