// The Maxi object interface, its delegates and the mouse events.
using UnityEngine;
using System.Collections;

/// <summary>
/// Callback types that pass an IObjMaxi with an int, a three-value hover enum, and a contract
/// giving a GameObject, its Transform and a setter for an animation-complete callback carrying an
/// int.
/// </summary>
public delegate void MaxiDelegate(IObjMaxi obj);
public delegate void ValueChangedDelegateMaxi(IObjMaxi obj, int data);
public delegate void AnimCompleteDelegateMaxi(IObjMaxi obj, int data);
public delegate void AnimCompleteDelegateObjMaxi(IObjMaxi obj, int data);

public enum MouseEvent
{
	NOACTION,
	MOUSEOVER,
	MOUSEOUT
}

public interface IObjMaxi
{
	GameObject gameObject
	{
		get;
	}

	Transform transform
	{
		get;
	}

	void SetAnimCompleteDelegateObjMaxi(AnimCompleteDelegateObjMaxi del, int data);
}
