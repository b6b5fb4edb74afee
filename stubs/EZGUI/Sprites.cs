// Replacement for EZ GUI's (SpriteManager 2) sprite classes (EZ GUI cannot be had here): SpriteRoot, SpriteBase, AutoSpriteBase, PackedSprite and their frame animation, state only (no meshes).
using UnityEngine;

public struct SPRITE_FRAME
{
	public Rect uvs;
}

public interface ISpriteMesh
{
	Texture texture { get; }
	void Hide(bool tf);
}

// what a sprite would be drawn with: a blank, opaque texture, shown or hidden
public class BlankSpriteMesh : ISpriteMesh
{
	static Texture2D blank;
	bool hidden;

	public Texture texture
	{
		get
		{
			if (blank == null)
				blank = new Texture2D(1, 1);
			return blank;
		}
	}

	public void Hide(bool tf)
	{
		hidden = tf;
	}
}

// a sprite's animation: its frames are the sprite's frames 0..frameCount-1
public class UVAnimation
{
	AutoSpriteBase owner;

	public UVAnimation(AutoSpriteBase owner)
	{
		this.owner = owner;
	}

	public int GetFrameCount()
	{
		return owner.frameCount;
	}

	// the frame the sprite shows now
	public int GetCurPosition()
	{
		return owner.curFrame;
	}
}

public class SpriteRoot : MonoBehaviour
{
	public float width;		// world units
	public float height;
	public Color color = new Color(1f, 1f, 1f, 1f);

	protected bool m_started;
	protected bool m_hidden;
	protected bool deleted;
	protected ISpriteMesh m_spriteMesh = new BlankSpriteMesh();
	protected SPRITE_FRAME frameInfo;
	protected Vector2 sizeUnitsPerUV;

	public Color Color
	{
		get { return color; }
		set { SetColor(value); }
	}

	public virtual void SetColor(Color c)
	{
		color = c;
	}

	protected virtual void Awake()
	{
	}

	public virtual void Start()
	{
		if (m_started)
			return;
		m_started = true;
		sizeUnitsPerUV = new Vector2(width, height);
		if (m_hidden && m_spriteMesh != null)
			m_spriteMesh.Hide(true);
	}

	protected virtual void OnEnable()
	{
	}

	protected virtual void OnDisable()
	{
	}

	public virtual void OnDestroy()
	{
		deleted = true;
	}

	public virtual void Hide(bool tf)
	{
		m_hidden = tf;
		if (m_spriteMesh != null)
			m_spriteMesh.Hide(tf);
	}

	public bool IsHidden()
	{
		return m_hidden;
	}
}

public class SpriteBase : SpriteRoot
{
	public delegate void AnimCompleteDelegate(SpriteBase sprite);

	protected AnimCompleteDelegate animCompleteDelegate;
	protected bool animating;

	public void SetAnimCompleteDelegate(AnimCompleteDelegate del)
	{
		animCompleteDelegate = del;
	}

	public bool IsAnimating()
	{
		return animating;
	}

	protected void CallAnimComplete()
	{
		if (animCompleteDelegate != null)
			animCompleteDelegate(this);
	}
}

public class AutoSpriteBase : SpriteBase
{
	public int frameCount = 1;		// frames of the sprite's animation (set when the prefab is built)
	public float framerate = 15f;	// frames a second while PlayAnim runs (real time)
	public int curFrame;			// the frame shown

	protected bool m_playing;		// PlayAnim's frame animation runs
	protected int m_stateAnimLeft;	// frames left of a control's state animation
	float m_frameTime;
	UVAnimation m_anim;

	public void SetCurFrame(int index)
	{
		curFrame = index;
	}

	public UVAnimation GetCurAnim()
	{
		if (m_anim == null)
			m_anim = new UVAnimation(this);
		return m_anim;
	}

	// plays the sprite's frames from the first to the last, then fires the anim-complete delegate
	public void PlayAnim(int index)
	{
		curFrame = 0;
		m_frameTime = 0f;
		m_playing = true;
		animating = true;
		EZPump.AddSprite(this);
	}

	public virtual void StopAnim()
	{
		m_playing = false;
		m_stateAnimLeft = 0;
		animating = false;
	}

	// one frame of the pump; false when nothing runs any more
	internal bool StepSprite(float realDelta)
	{
		if (m_stateAnimLeft > 0)
		{
			m_stateAnimLeft--;
			if (m_stateAnimLeft == 0)
				CallAnimComplete();
		}
		if (m_playing)
		{
			m_frameTime += realDelta;
			float step = framerate > 0f ? 1f / framerate : 0f;
			while (m_playing && m_frameTime >= step)
			{
				m_frameTime -= step;
				if (curFrame + 1 < frameCount)
					curFrame++;
				else
				{
					m_playing = false;
					animating = false;
					CallAnimComplete();
				}
			}
		}
		return m_playing || m_stateAnimLeft > 0;
	}
}

public class PackedSprite : AutoSpriteBase
{
}
