// Replacement for ex2D's exSprite and exSpriteAnimation (ex2D cannot be had here): size, a Renderer for its texture, and the named animation last played; state only.
using UnityEngine;

public class exSprite : MonoBehaviour
{
	public float width;		// world units
	public float height;
	exSpriteAnimation m_spanim;

	public exSpriteAnimation spanim
	{
		get
		{
			if (m_spanim == null)
			{
				m_spanim = GetComponent<exSpriteAnimation>();
				if (m_spanim == null)
					m_spanim = gameObject.AddComponent<exSpriteAnimation>();
			}
			return m_spanim;
		}
	}

	// the texture goes on renderer.material.mainTexture
	protected virtual void Awake()
	{
		if (GetComponent<Renderer>() == null)
			gameObject.AddComponent<Renderer>();
	}
}

public class exSpriteAnimation : MonoBehaviour
{
	public string playing = "";	// the animation last played

	public void Play(string name)
	{
		playing = name ?? "";
	}
}

namespace ex2D
{
	// ex2D's own namespace: UIButtonMaxi.cs has `using ex2D;`, the types above sit in the global namespace
	internal static class Ex2DNamespace
	{
	}
}
