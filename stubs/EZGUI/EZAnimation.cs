// Replacement for EZ GUI's animations (EZ GUI cannot be had here): EZAnimation and AnimatePosition/Rotation/Scale, FadeSprite, FadeAudio, stepped once a frame by a hidden pump object.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each Do builds an animation of a position, rotation, scale, sprite colour or audio volume and
/// registers it with EZPump, which drops a running one of the same class on the same subject.
/// EZPump steps animations with Time.deltaTime, skipping any added at or after this frame's time
/// reading, and steps sprites and panels with real elapsed time. A finished animation calls its
/// completion delegate; End jumps to the end value and calls the delegate at once. With no delay
/// and zero duration, Do itself writes the end value. By adds the destination to the start value,
/// and every other mode uses it as the target.
/// </summary>
public abstract class EZAnimation
{
	// To_Start_Value and OnceForward animate like To; FromTo with one value goes to it
	public enum ANIM_MODE { By, To, FromTo, To_Start_Value, OnceForward }

	public delegate void CompletionDelegate(EZAnimation anim);
	public delegate float Interpolator(float time, float start, float delta, float duration);

	public bool pingPong = true;	// only for repeating animations; Do makes none

	protected ANIM_MODE mode;
	protected Interpolator interp;
	protected float duration, delayLeft, elapsed;
	protected CompletionDelegate startDelegate, completedDelegate;
	protected float[] dest, from, to;
	internal float addedAt;
	internal bool running;
	bool started, atEnd;

	// what is animated (the pump replaces a running animation of the same kind on the same subject)
	internal abstract UnityEngine.Object Subject { get; }
	protected abstract float[] Read();
	protected abstract void Write(float[] v);

	protected void Begin(ANIM_MODE m, float[] d, Interpolator i, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
	{
		mode = m;
		dest = d;
		interp = i ?? linear;
		duration = dur < 0f ? 0f : dur;
		delayLeft = delay;
		startDelegate = startDel;
		completedDelegate = del;
		EZPump.AddAnim(this);
		if (delayLeft <= 0f)
			StartNow();
	}

	void StartNow()
	{
		started = true;
		from = Read();
		to = new float[from.Length];
		for (int k = 0; k < from.Length; k++)
			to[k] = mode == ANIM_MODE.By ? from[k] + dest[k] : dest[k];
		if (startDelegate != null)
			startDelegate(this);
		if (duration <= 0f && running)
		{
			Write(to);
			atEnd = true;
		}
	}

	// one frame; true when the end is reached
	internal bool Step(float dt)
	{
		if (!started)
		{
			delayLeft -= dt;
			if (delayLeft > 0f)
				return false;
			dt = -delayLeft;
			StartNow();
		}
		elapsed += dt;
		if (elapsed >= duration - 0.0001f)
		{
			if (!atEnd)
				Write(to);
			atEnd = true;
			return true;
		}
		float[] v = new float[from.Length];
		for (int k = 0; k < v.Length; k++)
			v[k] = interp(elapsed, from[k], to[k] - from[k], duration);
		Write(v);
		return false;
	}

	internal void Finish()
	{
		running = false;
		if (completedDelegate != null)
			completedDelegate(this);
	}

	// jumps to the end value and calls the completion delegate (once)
	public void End()
	{
		if (!running)
			return;
		EZPump.RemoveAnim(this);
		if (Subject == null)
			return;
		if (!started)
			StartNow();
		if (!atEnd)
			Write(to);
		atEnd = true;
		Finish();
	}

	static float Part(float t, float d)
	{
		if (d <= 0f) return 1f;
		float p = t / d;
		return p < 0f ? 0f : (p > 1f ? 1f : p);
	}

	public static float linear(float time, float start, float delta, float duration)
	{
		return start + delta * Part(time, duration);
	}

	// overshoots, then settles with a damped swing
	public static float spring(float time, float start, float delta, float duration)
	{
		float p = Part(time, duration);
		return start + delta * (float)(1.0 - Math.Exp(-6.0 * p) * Math.Cos(3.0 * Math.PI * p));
	}

	// touches the end three times, the bounces shrinking
	public static float bounceOut(float time, float start, float delta, float duration)
	{
		double p = Part(time, duration);
		return start + delta * (float)(1.0 - Math.Abs(Math.Cos(2.5 * Math.PI * p)) * (1.0 - p) * (1.0 - p));
	}

	// swings past the end and back, the swing dying fast
	public static float elasticOut(float time, float start, float delta, float duration)
	{
		double p = Part(time, duration);
		if (p >= 1.0) return start + delta;
		return start + delta * (float)(1.0 + Math.Pow(2.0, -10.0 * p) * Math.Sin((4.0 * p - 0.25) * 2.0 * Math.PI));
	}

	protected static float[] V(Vector3 v) { return new float[] { v.x, v.y, v.z }; }
	protected static Vector3 V(float[] f) { return new Vector3(f[0], f[1], f[2]); }
}

public class AnimatePosition : EZAnimation
{
	GameObject sub;
	internal override UnityEngine.Object Subject { get { return sub; } }
	protected override float[] Read() { return V(sub.transform.position); }
	protected override void Write(float[] v) { sub.transform.position = V(v); }

	public static AnimatePosition Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
	{
		AnimatePosition a = new AnimatePosition();
		a.sub = sub;
		a.Begin(mode, V(dest), interp, dur, delay, startDel, del);
		return a;
	}
}

public class AnimateRotation : EZAnimation
{
	GameObject sub;
	internal override UnityEngine.Object Subject { get { return sub; } }
	protected override float[] Read() { return V(sub.transform.eulerAngles); }
	protected override void Write(float[] v) { sub.transform.eulerAngles = V(v); }

	public static AnimateRotation Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
	{
		AnimateRotation a = new AnimateRotation();
		a.sub = sub;
		a.Begin(mode, V(dest), interp, dur, delay, startDel, del);
		return a;
	}
}

public class AnimateScale : EZAnimation
{
	GameObject sub;
	internal override UnityEngine.Object Subject { get { return sub; } }
	protected override float[] Read() { return V(sub.transform.localScale); }
	protected override void Write(float[] v) { sub.transform.localScale = V(v); }

	public static AnimateScale Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
	{
		AnimateScale a = new AnimateScale();
		a.sub = sub;
		a.Begin(mode, V(dest), interp, dur, delay, startDel, del);
		return a;
	}
}

public class FadeSprite : EZAnimation
{
	SpriteRoot sub;
	internal override UnityEngine.Object Subject { get { return sub; } }
	protected override float[] Read() { Color c = sub.color; return new float[] { c.r, c.g, c.b, c.a }; }
	protected override void Write(float[] v) { sub.SetColor(new Color(v[0], v[1], v[2], v[3])); }

	public static FadeSprite Do(SpriteRoot sprt, ANIM_MODE mode, Color dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
	{
		FadeSprite a = new FadeSprite();
		a.sub = sprt;
		a.Begin(mode, new float[] { dest.r, dest.g, dest.b, dest.a }, interp, dur, delay, startDel, del);
		return a;
	}

	public static FadeSprite Do(SpriteRoot sprt, ANIM_MODE mode, Color dest, Interpolator interp, float dur)
	{
		return Do(sprt, mode, dest, interp, dur, 0f, null, null);
	}

	// no duration given: a one-second fade
	public static FadeSprite Do(SpriteRoot sprt, ANIM_MODE mode, Color dest, Interpolator interp)
	{
		return Do(sprt, mode, dest, interp, 1f, 0f, null, null);
	}
}

public class FadeAudio : EZAnimation
{
	AudioSource sub;
	internal override UnityEngine.Object Subject { get { return sub; } }
	protected override float[] Read() { return new float[] { sub.volume }; }
	protected override void Write(float[] v) { sub.volume = v[0]; }

	public static FadeAudio Do(AudioSource audio, ANIM_MODE mode, float dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
	{
		FadeAudio a = new FadeAudio();
		a.sub = audio;
		a.Begin(mode, new float[] { dest }, interp, dur, delay, startDel, del);
		return a;
	}

	public static FadeAudio Do(AudioSource audio, ANIM_MODE mode, float dest, Interpolator interp, float dur)
	{
		return Do(audio, mode, dest, interp, dur, 0f, null, null);
	}
}

// The hidden object that steps, once a frame: the animations (scaled time, Time.deltaTime), the sprites'
// frame and state animations and the panels' transitions (real time). Made on first use, kept across scenes.
public class EZPump : MonoBehaviour
{
	static EZPump s_pump;
	static List<EZAnimation> anims = new List<EZAnimation>();
	static List<AutoSpriteBase> sprites = new List<AutoSpriteBase>();
	static List<UIPanelBase> panels = new List<UIPanelBase>();
	float lastReal;

	static void Need()
	{
		if (s_pump != null)
			return;
		anims.Clear();
		sprites.Clear();
		panels.Clear();
		GameObject go = new GameObject("EZ GUI pump");
		DontDestroyOnLoad(go);
		s_pump = go.AddComponent<EZPump>();
		s_pump.lastReal = Time.realtimeSinceStartup;
	}

	internal static void AddAnim(EZAnimation a)
	{
		Need();
		for (int i = anims.Count - 1; i >= 0; i--)
			if (anims[i].GetType() == a.GetType() && (object)anims[i].Subject == (object)a.Subject)
			{
				anims[i].running = false;
				anims.RemoveAt(i);
			}
		a.running = true;
		a.addedAt = Time.realtimeSinceStartup;
		anims.Add(a);
	}

	internal static void RemoveAnim(EZAnimation a)
	{
		anims.Remove(a);
	}

	internal static void AddSprite(AutoSpriteBase s)
	{
		Need();
		if (!sprites.Contains(s))
			sprites.Add(s);
	}

	internal static void AddPanel(UIPanelBase p)
	{
		Need();
		if (!panels.Contains(p))
			panels.Add(p);
	}

	void Update()
	{
		if (s_pump != this)
			return;
		float now = Time.realtimeSinceStartup;
		float real = now - lastReal;
		lastReal = now;
		float dt = Time.deltaTime;

		foreach (EZAnimation a in anims.ToArray())
		{
			if (!a.running || a.addedAt >= now)
				continue;	// replaced or ended meanwhile, or begun this frame
			if (a.Subject == null)
			{
				a.running = false;
				anims.Remove(a);
				continue;
			}
			bool done;
			try
			{
				done = a.Step(dt);
				if (done)
				{
					anims.Remove(a);
					a.Finish();
				}
			}
			catch (Exception e)
			{
				a.running = false;
				anims.Remove(a);
				Debug.LogError(e.ToString());
			}
		}

		foreach (AutoSpriteBase s in sprites.ToArray())
		{
			bool more = false;
			try
			{
				more = s != null && s.StepSprite(real);
			}
			catch (Exception e)
			{
				Debug.LogError(e.ToString());
			}
			if (!more)
				sprites.Remove(s);
		}

		foreach (UIPanelBase p in panels.ToArray())
		{
			bool more = false;
			try
			{
				more = p != null && p.StepTransition(real);
			}
			catch (Exception e)
			{
				Debug.LogError(e.ToString());
			}
			if (!more)
				panels.Remove(p);
		}
	}
}
