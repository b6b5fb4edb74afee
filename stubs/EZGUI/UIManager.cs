// Replacement for EZ GUI's UIManager (EZ GUI cannot be had here): reads the mouse each frame, casts its ray through each camera onto the layers that camera renders and sends the nearest shown control POINTER_INFO events; feeds typed text to the focused field.
using UnityEngine;

public class UIManager : MonoBehaviour
{
	static UIManager s_instance;

	public float rayDepth = float.PositiveInfinity;

	AutoSpriteControlBase pressed;	// got PRESS, gets DRAG and the release
	AutoSpriteControlBase over;		// under the pointer while no button is held
	IKeyFocusable focus;
	bool wasDown;
	Vector3 lastMouse;

	// the scene's UIManager; one is made when a scene has none
	public static UIManager instance
	{
		get
		{
			if (s_instance == null)
			{
				GameObject go = new GameObject("UIManager");
				UIManager m = go.AddComponent<UIManager>();
				if (s_instance == null)
					s_instance = m;
			}
			return s_instance;
		}
	}

	public IKeyFocusable FocusObject
	{
		set { focus = value; }
	}

	void Awake()
	{
		if (s_instance == null)
			s_instance = this;
	}

	void OnDestroy()
	{
		if (s_instance == this)
			s_instance = null;
	}

	// the pressed or hovered control becomes another
	public void Retarget(IUIObject oldObj, IUIObject newObj)
	{
		AutoSpriteControlBase n = newObj as AutoSpriteControlBase;
		if (pressed != null && (object)pressed == (object)oldObj)
			pressed = n;
		if (over != null && (object)over == (object)oldObj)
			over = n;
	}

	void Update()
	{
		if (s_instance == null)
			s_instance = this;
		if (s_instance != this)
			return;
		Pointer();
		Keyboard();
	}

	void Pointer()
	{
		Camera[] cams = Camera.allCameras;
		if (cams.Length == 0)
			return;
		System.Array.Sort(cams, (a, b) => b.depth.CompareTo(a.depth));
		Vector3 m = Input.mousePosition;
		POINTER_INFO ptr = new POINTER_INFO();
		ptr.type = POINTER_INFO.POINTER_TYPE.MOUSE;
		ptr.rayDepth = rayDepth;
		AutoSpriteControlBase hit = null;
		// through the camera drawn on top first, onto the layers it renders; the first that meets a control takes the pointer
		for (int i = 0; i < cams.Length && hit == null; i++)
		{
			Vector3 w = cams[i].ScreenToWorldPoint(new Vector3(m.x, m.y, 0f));
			ptr.ray = new Ray(w, new Vector3(0f, 0f, 1f));
			ptr.layerMask = cams[i].cullingMask;
			hit = Pick(ref ptr);
		}

		bool down = Input.GetMouseButton(0);
		bool moved = m.x != lastMouse.x || m.y != lastMouse.y;
		bool pressing = down && !wasDown, releasing = !down && wasDown;
		lastMouse = m;
		wasDown = down;
		if (pressed == null)
			pressed = null;		// a destroyed control
		if (over == null)
			over = null;

		if (pressing)
		{
			if (over != null && over != hit)
				Send(over, POINTER_INFO.INPUT_EVENT.MOVE_OFF, ptr);
			over = hit;
			pressed = hit;
			if (pressed != null)
			{
				if (pressed is IKeyFocusable)
					focus = (IKeyFocusable)pressed;
				Send(pressed, POINTER_INFO.INPUT_EVENT.PRESS, ptr);
			}
		}
		else if (down)
		{
			if (pressed != null && moved)
				Send(pressed, POINTER_INFO.INPUT_EVENT.DRAG, ptr);
		}
		else if (releasing)
		{
			AutoSpriteControlBase p = pressed;
			pressed = null;
			if (p != null)
			{
				if (p == hit)
				{
					Send(p, POINTER_INFO.INPUT_EVENT.RELEASE, ptr);
					if (p != null)
						Send(p, POINTER_INFO.INPUT_EVENT.TAP, ptr);
				}
				else
					Send(p, POINTER_INFO.INPUT_EVENT.RELEASE_OFF, ptr);
			}
		}
		else if (hit != over)
		{
			AutoSpriteControlBase old = over;
			over = hit;
			if (old != null)
				Send(old, POINTER_INFO.INPUT_EVENT.MOVE_OFF, ptr);
			if (hit != null)
				Send(hit, POINTER_INFO.INPUT_EVENT.MOVE, ptr);
		}
		else if (over != null && moved)
			Send(over, POINTER_INFO.INPUT_EVENT.MOVE, ptr);
	}

	// the nearest shown control under the pointer; its hit goes into ptr.hitInfo
	AutoSpriteControlBase Pick(ref POINTER_INFO ptr)
	{
		RaycastHit[] hits = Physics.RaycastAll(ptr.ray, ptr.rayDepth, ptr.layerMask);
		AutoSpriteControlBase best = null;
		float bestDist = 0f;
		for (int i = 0; i < hits.Length; i++)
		{
			if (hits[i].collider == null)
				continue;
			AutoSpriteControlBase c = hits[i].collider.gameObject.GetComponent<AutoSpriteControlBase>();
			if (c == null || c.IsHidden())
				continue;
			if (best == null || hits[i].distance < bestDist)
			{
				best = c;
				bestDist = hits[i].distance;
				ptr.hitInfo = hits[i];
			}
		}
		return best;
	}

	static void Send(AutoSpriteControlBase c, POINTER_INFO.INPUT_EVENT evt, POINTER_INFO ptr)
	{
		if (c == null)
			return;
		ptr.evt = evt;
		c.OnInput(ref ptr);
	}

	void Keyboard()
	{
		if (!Alive(focus))
		{
			focus = null;
			return;
		}
		string s = Input.inputString;
		bool enter = Input.GetKeyDown("return");
		if (string.IsNullOrEmpty(s) && !enter)
			return;
		UITextField field = focus as UITextField;
		if (field != null)
			field.TypeText(s ?? "", enter);
	}

	static bool Alive(IKeyFocusable k)
	{
		if (k == null)
			return false;
		Object o = k as Object;
		return (object)o == null || o != null;
	}
}
