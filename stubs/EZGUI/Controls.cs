// Replacement for EZ GUI's controls (EZ GUI cannot be had here): IUIObject, POINTER_INFO, AutoSpriteControlBase, UIButton, UIListItem, UISlider, UIStateToggleBtn, UITextField.
using UnityEngine;

public delegate void EZValueChangedDelegate(IUIObject obj);
public delegate void EZInputDelegate(ref POINTER_INFO ptr);
public delegate void EZKeyboardCommitDelegate(IKeyFocusable control);

public interface IUIObject
{
	/// <summary>
	/// This stub's IUIObject carries only name; EZ GUI's interface declares many more members.
	/// </summary>
	string name { get; }
}

public interface IUIListObject
{
	Transform transform { get; }
}

public interface IKeyFocusable
{
}

public struct POINTER_INFO
{
	public enum INPUT_EVENT { NO_CHANGE, PRESS, DRAG, TAP, RELEASE, RELEASE_OFF, MOVE, MOVE_OFF }
	public enum POINTER_TYPE { MOUSE, TOUCHPAD }

	public INPUT_EVENT evt;
	public POINTER_TYPE type;
	public Ray ray;				// from the pointer on the camera's plane along +z
	public float rayDepth;
	public int layerMask;
	public RaycastHit hitInfo;	// the collider under the pointer (none when nothing is)
}

public abstract class AutoSpriteControlBase : AutoSpriteBase, IUIObject
{
	public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public float delay;

	protected bool m_controlIsEnabled = true;
	protected EZInputDelegate inputDelegate;
	protected EZValueChangedDelegate changeDelegate;
	protected bool m_ownCollider;	// the collider was made here, of the control's size

	public virtual bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set { m_controlIsEnabled = value; }
	}

	public void SetValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate = del;
	}

	public void RemoveValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate -= del;
	}

	public void SetInputDelegate(EZInputDelegate del)
	{
		inputDelegate = del;
	}

	public void RemoveInputDelegate(EZInputDelegate del)
	{
		inputDelegate -= del;
	}

	protected override void Awake()
	{
		base.Awake();
		MakeCollider();
	}

	public override void Start()
	{
		bool first = !m_started;
		base.Start();
		if (first)
		{
			MakeCollider();
			UpdateCollider();
		}
	}

	void MakeCollider()
	{
		if (GetComponent<Collider>() != null)
			return;
		gameObject.AddComponent<BoxCollider>();
		m_ownCollider = true;
		UpdateCollider();
	}

	// a collider made here follows the control's size
	public virtual void UpdateCollider()
	{
		if (!m_ownCollider)
			return;
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null)
			return;
		box.size = new Vector3(width, height, 0f);
		box.center = new Vector3(0f, 0f, 0f);
	}

	// UIManager calls this for each pointer event meant for the control
	public virtual void OnInput(ref POINTER_INFO ptr)
	{
		if (deleted || !m_controlIsEnabled || IsHidden())
			return;
		if (inputDelegate != null)
			inputDelegate(ref ptr);
		if (ptr.evt == whenToInvoke)
			ValueChanged();
	}

	protected void ValueChanged()
	{
		if (changeDelegate != null)
			changeDelegate(this);
		if (scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke))
			scriptWithMethodToInvoke.Invoke(methodToInvoke, delay);
	}
}

public class UIButton : AutoSpriteControlBase
{
	public enum CONTROL_STATE { NORMAL, ACTIVE, DISABLED }

	public AudioSource soundOnOver;
	public AudioSource soundOnClick;
	public int stateAnimFrames = 3;	// frames a state's animation lasts (0: none); its end fires the anim-complete delegate

	protected CONTROL_STATE m_ctrlState = CONTROL_STATE.NORMAL;

	public CONTROL_STATE controlState
	{
		get { return m_ctrlState; }
	}

	public override bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set
		{
			m_controlIsEnabled = value;
			SetControlState(value ? CONTROL_STATE.NORMAL : CONTROL_STATE.DISABLED);
		}
	}

	// a change of state plays that state's animation
	public virtual void SetControlState(CONTROL_STATE s)
	{
		if (s == m_ctrlState)
			return;
		m_ctrlState = s;
		if (stateAnimFrames > 0)
		{
			m_stateAnimLeft = stateAnimFrames;
			EZPump.AddSprite(this);
		}
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (!deleted && m_controlIsEnabled && !IsHidden())
		{
			if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
				SetControlState(CONTROL_STATE.ACTIVE);
			else if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF)
				SetControlState(CONTROL_STATE.NORMAL);
			if (ptr.evt == whenToInvoke && soundOnClick != null)
				soundOnClick.PlayOneShot(soundOnClick.clip);
		}
		base.OnInput(ref ptr);
	}
}

public class UIListItem : UIButton, IUIListObject
{
}

public class UISlider : AutoSpriteControlBase
{
	public float defaultValue;
	protected float m_value;
	protected bool m_valueSet;

	// 0..1; a change calls the delegate and the method by name
	public float Value
	{
		get { return m_value; }
		set
		{
			float v = value < 0f ? 0f : (value > 1f ? 1f : value);
			m_valueSet = true;
			if (v == m_value)
				return;
			m_value = v;
			ValueChanged();
		}
	}

	public override void Start()
	{
		if (!m_started && !m_valueSet)
			m_value = defaultValue < 0f ? 0f : (defaultValue > 1f ? 1f : defaultValue);
		base.Start();
	}

	// the pointer's x across the slider's width while pressed or dragged
	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (deleted || !m_controlIsEnabled || IsHidden())
			return;
		if (inputDelegate != null)
			inputDelegate(ref ptr);
		POINTER_INFO.INPUT_EVENT e = ptr.evt;
		if (width > 0f && (e == POINTER_INFO.INPUT_EVENT.PRESS || e == POINTER_INFO.INPUT_EVENT.DRAG
			|| e == POINTER_INFO.INPUT_EVENT.RELEASE || e == POINTER_INFO.INPUT_EVENT.TAP))
			Value = (ptr.ray.origin.x - (transform.position.x - width / 2f)) / width;
	}
}

public class UIStateToggleBtn : AutoSpriteControlBase
{
	public string[] states = new string[] { "Off", "On" };
	protected int m_state;

	public string StateName
	{
		get { return m_state < states.Length ? states[m_state] : ""; }
	}

	// the next state (shown as the sprite's frame); returns its index
	public int ToggleState()
	{
		SetToggleState(states.Length > 0 ? (m_state + 1) % states.Length : 0);
		return m_state;
	}

	protected void SetToggleState(int s)
	{
		m_state = s;
		SetCurFrame(s);
	}

	public void SetToggleState(string stateName)
	{
		for (int i = 0; i < states.Length; i++)
			if (states[i] == stateName)
			{
				SetToggleState(i);
				return;
			}
	}

	// a click toggles, then the delegate and the method by name are called
	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (!deleted && m_controlIsEnabled && !IsHidden() && ptr.evt == whenToInvoke)
			ToggleState();
		base.OnInput(ref ptr);
	}
}

public class UITextField : AutoSpriteControlBase, IKeyFocusable
{
	protected string m_text = "";
	protected EZKeyboardCommitDelegate commitDelegate;

	/// <summary>
	/// Text can only be set in this stub; EZ GUI's UITextField also lets it be read.
	/// </summary>
	public string Text
	{
		set
		{
			m_text = value ?? "";
			SpriteText[] st = GetComponentsInChildren<SpriteText>();
			if (st.Length > 0)
				st[0].Text = m_text;
		}
	}

	public void SetCommitDelegate(EZKeyboardCommitDelegate del)
	{
		commitDelegate = del;
	}

	// typed characters while focused: '\b' deletes, Enter commits
	public void TypeText(string s, bool enter)
	{
		string t = m_text;
		foreach (char c in s)
		{
			if (c == '\b')
			{
				if (t.Length > 0)
					t = t.Substring(0, t.Length - 1);
			}
			else if (c == '\n' || c == '\r')
			{
				enter = true;
				break;
			}
			else if (!char.IsControl(c))
				t += c;
		}
		if (t != m_text)
			Text = t;
		if (enter && commitDelegate != null)
			commitDelegate(this);
	}
}
