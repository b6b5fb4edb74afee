// Replacement for EZ GUI's SpriteText, UIScrollList and UIPanel (EZ GUI cannot be had here): text, list stacking and the panel's bring-in transition, state only.
using System.Collections.Generic;
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public enum Anchor_Pos { Upper_Left, Middle_Center }

	public string text = "";
	public float characterSize = 1f;
	public Anchor_Pos anchor = Anchor_Pos.Upper_Left;
	public float maxWidth;
	protected bool m_hidden;

	public string Text
	{
		set { text = value ?? ""; }
	}

	public void SetCharacterSize(float size)
	{
		characterSize = size;
	}

	public void Hide(bool tf)
	{
		m_hidden = tf;
	}

	public bool IsHidden()
	{
		return m_hidden;
	}
}

public class UIScrollList : MonoBehaviour
{
	protected List<IUIListObject> items = new List<IUIListObject>();

	// the item becomes the list's child, below the items before it
	public void AddItem(IUIListObject item)
	{
		float y = 0f;
		if (items.Count > 0)
		{
			IUIListObject prev = items[items.Count - 1];
			SpriteRoot p = prev as SpriteRoot, mine = item as SpriteRoot;
			y = prev.transform.localPosition.y - (p != null ? p.height / 2f : 0f) - (mine != null ? mine.height / 2f : 0f);
		}
		item.transform.parent = transform;
		item.transform.localPosition = new Vector3(0f, y, 0f);
		items.Add(item);
	}
}

public class EZTransition
{
	public string name;

	public EZTransition(string name)
	{
		this.name = name;
	}
}

public class UIPanelBase : MonoBehaviour
{
	public delegate void TransitionCompleteDelegate(UIPanelBase panel, EZTransition transition);

	protected TransitionCompleteDelegate tempTransitionDelegate;
	protected EZTransition m_transition;
	protected float m_transitionLeft;

	// called once, when the next transition ends
	public void AddTempTransitionDelegate(TransitionCompleteDelegate del)
	{
		tempTransitionDelegate += del;
	}

	public void BringIn()
	{
		m_transition = new EZTransition("Bring In");
		m_transitionLeft = 1f;	// seconds (real time) a transition lasts
		EZPump.AddPanel(this);
	}

	internal bool StepTransition(float realDelta)
	{
		if (m_transition == null)
			return false;
		m_transitionLeft -= realDelta;
		if (m_transitionLeft > 0.0001f)
			return true;
		EZTransition t = m_transition;
		m_transition = null;
		TransitionCompleteDelegate d = tempTransitionDelegate;
		tempTransitionDelegate = null;
		if (d != null)
			d(this, t);
		return m_transition != null;
	}
}

public class UIPanel : UIPanelBase
{
}
