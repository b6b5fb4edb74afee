// What CodeAnimPump steps each frame.
using UnityEngine;
using System.Collections;

public interface IFrameAnimatable
{
	/// <summary>
	/// Called with the scaled frame time; CodeAnimPump ignores the result.
	/// </summary>
	bool StepAnimCode(float time);

	/// <summary>
	/// Links owned by CodeAnimPump's list; only Add, Remove and StartPump should set them.
	/// </summary>
	IFrameAnimatable prev_IFA
	{
		get;
		set;
	}

	IFrameAnimatable next_IFA
	{
		get;
		set;
	}
}
