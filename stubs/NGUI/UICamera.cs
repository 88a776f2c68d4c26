// Stand-in for NGUI's UICamera: the event system. Notify sends an event message to an object (which also
// reaches its UIEventListener). Each frame the first enabled UICamera (the highest camera depth, as NGUI sorts
// its list) turns the first touch, or the mouse when there is none, into NGUI events: the object under it (a
// raycast through the cameras that carry a UICamera, with their eventReceiverMask) gets OnHover, OnPress,
// OnClick, OnDragStart/OnDrag(Vector2)/OnDragEnd and OnDrop, as NGUI sends them.
// Host and tests: click an object with UICamera.Notify(go, "OnClick", null); hoveredObject may be set directly.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static List<UICamera> list = new List<UICamera>();

	public static GameObject hoveredObject;

	public LayerMask eventReceiverMask = -1;
	public float mouseDragThreshold = 4f;

	static GameObject s_selected;
	static GameObject s_pressed;
	static Vector2 s_pressPos;
	static bool s_dragStarted;

	Vector2 m_lastPos;

	// The camera of the first enabled UICamera (the one that draws the UI).
	public static Camera mainCamera
	{
		get { UICamera uc = eventHandler; return uc != null ? uc.GetComponent<Camera>() : null; }
	}

	public static UICamera eventHandler
	{
		get
		{
			foreach (UICamera uc in list)
				if (uc != null && uc.enabled && uc.gameObject.activeInHierarchy) return uc;
			return null;
		}
	}

	// Selecting an object sends OnSelect(false) to the old one and OnSelect(true) to the new one.
	public static GameObject selectedObject
	{
		get { return s_selected; }
		set
		{
			if (s_selected == value) return;
			GameObject old = s_selected;
			s_selected = value;
			if (old != null) Notify(old, "OnSelect", false);
			if (value != null) Notify(value, "OnSelect", true);
		}
	}

	// Sends the event to every script on the active object (not requiring a receiver).
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	void OnEnable()
	{
		if (!list.Contains(this)) list.Add(this);
		list.Sort((a, b) => _depth(b).CompareTo(_depth(a)));
	}
	static float _depth(UICamera uc) { Camera c = uc.GetComponent<Camera>(); return c != null ? c.depth : 0f; }
	void OnDisable() { list.Remove(this); }

	void Update()
	{
		if (eventHandler != this) return;
		bool touch = Input.touchCount > 0;
		TouchPhase phase = touch ? Input.GetTouch(0).phase : TouchPhase.Stationary;
		Vector2 pos = touch ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
		bool down = touch ? phase == TouchPhase.Began : Input.GetMouseButtonDown(0);
		bool up = touch ? phase == TouchPhase.Ended || phase == TouchPhase.Canceled : Input.GetMouseButtonUp(0);
		bool held = touch ? !up : Input.GetMouseButton(0);
		if (pos != m_lastPos || down || up)
		{
			GameObject hit = Raycast(pos);
			if (hit != hoveredObject && !held)
			{
				if (hoveredObject != null) Notify(hoveredObject, "OnHover", false);
				if (hit != null) Notify(hit, "OnHover", true);
			}
			hoveredObject = hit;
		}
		if (down)
		{
			s_pressed = hoveredObject;
			s_pressPos = pos;
			s_dragStarted = false;
			if (s_pressed != null) Notify(s_pressed, "OnPress", true);
			selectedObject = s_pressed;
		}
		else if (s_pressed != null && held)
		{
			if (!s_dragStarted && (pos - s_pressPos).magnitude > mouseDragThreshold)
			{
				s_dragStarted = true;
				Notify(s_pressed, "OnDragStart", null);
			}
			if (s_dragStarted && pos != m_lastPos) Notify(s_pressed, "OnDrag", pos - m_lastPos);
		}
		if (up && s_pressed != null)
		{
			GameObject pressed = s_pressed;
			s_pressed = null;
			Notify(pressed, "OnPress", false);
			if (s_dragStarted)
			{
				if (hoveredObject != null) Notify(hoveredObject, "OnDrop", pressed);
				Notify(pressed, "OnDragEnd", null);
			}
			else if (hoveredObject == pressed) Notify(pressed, "OnClick", null);
			s_dragStarted = false;
		}
		m_lastPos = pos;
	}

	// The object under a screen point: the cameras with a UICamera are tried from the highest depth down;
	// among the hits of one camera a widget with the highest depth wins, otherwise the nearest hit.
	public static GameObject Raycast(Vector3 screenPos)
	{
		List<UICamera> cams = new List<UICamera>();
		foreach (UICamera uc in list)
			if (uc != null && uc.enabled && uc.gameObject.activeInHierarchy && uc.GetComponent<Camera>() != null) cams.Add(uc);
		cams.Sort((a, b) => b.GetComponent<Camera>().depth.CompareTo(a.GetComponent<Camera>().depth));
		foreach (UICamera uc in cams)
		{
			Camera cam = uc.GetComponent<Camera>();
			Ray ray = cam.ScreenPointToRay(screenPos);
			RaycastHit[] hits = Physics.RaycastAll(ray, cam.farClipPlane, cam.cullingMask & uc.eventReceiverMask.value);
			GameObject best = null;
			int bestDepth = int.MinValue;
			float bestDist = float.MaxValue;
			foreach (RaycastHit h in hits)
			{
				GameObject go = h.collider.gameObject;
				int depth = go.GetComponent<UIWidget>() != null ? NGUITools.CalculateRaycastDepth(go) : int.MinValue;
				if (depth > bestDepth || (depth == bestDepth && h.distance < bestDist))
				{
					best = go;
					bestDepth = depth;
					bestDist = h.distance;
				}
			}
			if (best != null) return best;
		}
		return null;
	}
}
