// The Maxi button's named anim codes (filled in the inspector).
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Serializable so the inspector can fill UIButtonMaxi.AnimasiAnimCode.
/// </summary>
[System.Serializable]
public class AnimCodeCls
{
	public string name;
	public string animCode = "";
	/// <summary>
	/// animCode's items parsed as ints; nowIdx indexes this list, not the string.
	/// </summary>
	public List<int> animCodeExecute = new List<int>();
	public float delay;		//0 is played as 0.1 by the button
	public bool loop;
	public int nowIdx;
	public int nowFrame;
}

[System.Serializable]
public class DefaultAnimCodeCls
{
	public string name;
	public string animCode = "";
	public int nowIdx;
	public int nowFrame;
	public bool loop;
	public float delay = 0.1f;
}
