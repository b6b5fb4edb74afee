// The missing part of the project's Maxi button package: what CodeAnimPump steps each frame (like SM2's ISpriteAnimatable).
using UnityEngine;
using System.Collections;

public interface IFrameAnimatable
{
	bool StepAnimCode(float time);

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
