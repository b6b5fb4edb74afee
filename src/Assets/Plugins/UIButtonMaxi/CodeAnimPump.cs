// Steps every playing anim code once a frame.
using UnityEngine;
using System.Collections;

/// <summary>
/// One hidden pump object that survives scene loads; the list is threaded through the items' own
/// prev_IFA/next_IFA, so an item is in it at most once.
/// </summary>
public class CodeAnimPump : MonoBehaviour
{
	protected static GameObject pumpObj = null;
	protected static CodeAnimPump instance = null;
	protected static IFrameAnimatable head = null;
	protected static IFrameAnimatable tail = null;

	public static void Add(IFrameAnimatable a)
	{
		if(a == null)
		{
			return;
		}

		// The pump is started before the membership check because a lost pump means every stored
		// link is stale and gets cleared.
		if(pumpObj == null)
		{
			StartPump();
		}

		if(IsInList(a))
		{
			return;
		}

		a.next_IFA = null;
		a.prev_IFA = tail;

		if(tail != null)
			tail.next_IFA = a;
		else
			head = a;

		tail = a;
	}

	public static void Remove(IFrameAnimatable a)
	{
		if(a == null || !IsInList(a))
		{
			return;
		}

		// head and tail move first, while a's links still point at its neighbours.
		if(head == a)
			head = a.next_IFA;
		if(tail == a)
			tail = a.prev_IFA;

		if(a.next_IFA != null)
			a.next_IFA.prev_IFA = a.prev_IFA;
		if(a.prev_IFA != null)
			a.prev_IFA.next_IFA = a.next_IFA;

		// Cleared links make IsInList false for a, so a second Remove does nothing.
		a.next_IFA = null;
		a.prev_IFA = null;
	}

	//Links copied into a clone are not membership: the item must be the head, or its prev must point back at it
	protected static bool IsInList(IFrameAnimatable a)
	{
		if(head == a)
		{
			return true;
		}

		return (a.prev_IFA != null && a.prev_IFA.next_IFA == a);
	}

	//First Add, or the pump object is gone: a new hidden pump and a fresh list
	protected static void StartPump()
	{
		IFrameAnimatable cur = head;
		IFrameAnimatable next;
		while(cur != null)
		{
			next = cur.next_IFA;
			cur.prev_IFA = null;
			cur.next_IFA = null;
			cur = next;
		}
		head = null;
		tail = null;

		pumpObj = new GameObject("CodeAnimPump");
		instance = (CodeAnimPump)pumpObj.AddComponent(typeof(CodeAnimPump));
		DontDestroyOnLoad(pumpObj);
	}

	void Update()
	{
		// A stray second pump does nothing, so each item is stepped once a frame.
		if(instance != this)
		{
			return;
		}

		//Scaled time: stands still while Time.timeScale == 0 (pause menu)
		float elapsed = Time.deltaTime;

		IFrameAnimatable last = tail;
		IFrameAnimatable cur = head;
		IFrameAnimatable next;

		while(cur != null)
		{
			//Taken out by the item stepped before it
			if(!IsInList(cur))
			{
				break;
			}

			//StepAnimCode can Remove cur (StopAnim), so keep next first
			next = cur.next_IFA;

			//Items leave only through Remove, the return value is not used
			cur.StepAnimCode(elapsed);

			//Items added during this frame wait for the next one
			if(cur == last)
			{
				break;
			}

			cur = next;
		}
	}
}
