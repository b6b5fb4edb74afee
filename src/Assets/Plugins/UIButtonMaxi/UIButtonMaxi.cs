/*
 * Implements a sprite button that plays frame animations in code and reports hover and click
 * through its own delegates as well as those of UIButton. StepAnimCode turns elapsed time into
 * frame steps. Each step runs PlayAnimCodeFrame, which reads the current sequence:
 * AnimationDefault when Index_Anim_Code is -1, otherwise an entry of AnimasiAnimCode. Start must
 * run before the default sequence exists, since it builds that sequence from the current sprite
 * animation's frame count. The play methods reset the timing state, set bolehPlayAnimasiAnimCode
 * and register the button with CodeAnimPump, and StopAnim undoes all three. OnInput tests hover,
 * optionally by the alpha of the sprite pixel under the pointer, and hands clicks to CheckPoint.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ex2D;


[AddComponentMenu("Component/MaxiComponents/ButtonMaxi")]
public class UIButtonMaxi : UIButton, IFrameAnimatable, IObjMaxi
{    
	/// <summary>
	/// Last reported hover state, so overDel and outDel fire only when the state changes rather
	/// than on every input event.
	/// </summary>
	protected MouseEvent mouseEvt;
	protected MaxiDelegate overDel;
	protected MaxiDelegate outDel;
	protected MaxiDelegate tFrameDel;
	/// <summary>
	/// -1 means no frame listener; PlayAnimCodeFrame compares this against the frame number it has
	/// just shown.
	/// </summary>
	protected int targetFrameEvent;
	/// <summary>
	/// When set, this and valueChangedDelegateMaxi take precedence over the base delegates, and
	/// their stored int is passed back on each call.
	/// </summary>
	protected AnimCompleteDelegateMaxi animCompleteDelegateMaxi = null;
	protected int animCompleteDelegateData;
	protected ValueChangedDelegateMaxi valueChangedDelegateMaxi = null;
	protected int valueChangedDelegateData;
	protected IFrameAnimatable f_prev;
	protected IFrameAnimatable f_next;
	protected UVAnimation curAnimCp;

	public bool checkOnPauseMode = false;	//Checking for input on pause mode, if true = Input OK, if false = Input ignored by system
	protected bool lockInput = false;		//Set false to unlock input

	public bool DefaultAnimLoop;
	public bool AutoplayControlAnimOnStart = false;
	/// <summary>
	/// Copied into AnimationDefault.delay in Start; a zero delay is replaced with 0.1 when
	/// stepping.
	/// </summary>
	public float DefaultAnimDelay = 0.1f;
	/// <summary>
	/// Each entry's animCode string is parsed into animCodeExecute, whose values are 1-based frame
	/// numbers (entry 3 shows frame 2).
	/// </summary>
	public List<AnimCodeCls> AnimasiAnimCode = new List<AnimCodeCls>();
	/// <summary>
	/// Alpha threshold from 0 to 255 for pixel hit testing; 0 or less turns the test off, and
	/// OnInput clamps larger values to 255. Example: 10 gives a minimum alpha of 10/255, about
	/// 0.039.
	/// </summary>
	public int pointOnSprite = 10;

	protected int setDefaultFrame;

	/// <summary>
	/// -1 selects AnimationDefault; any other value indexes AnimasiAnimCode.
	/// </summary>
	[HideInInspector] public int Index_Anim_Code = 0;
	/// <summary>
	/// Time accumulated but not yet consumed by whole frame steps.
	/// </summary>
	[HideInInspector] public float Timing_Anim_Code = 0;
	protected float AdvFrameTime = 0;
	protected bool reverseAnimCode;
	protected float alphaIgnore;
	protected Vector2 checkPos;
	protected Color pixelResult;

	protected int lastFrame;
	/// <summary>
	/// Cached frame count, returned by getMaxFrame when there is no current sprite animation.
	/// </summary>
	protected int lastMaxFrame;
	protected bool isGotoAndPlayThenStop;
	protected bool isGotoAndPlayThenLoop;

	/// <summary>
	/// Compared against AnimationDefault.nowIdx, so both values are positions in the default
	/// sequence.
	/// </summary>
	protected int endOfFrame;
	protected int startOfFrame;

	/// <summary>
	/// Copy of each animCode string, used in the editor to detect a change in the number of
	/// entries.
	/// </summary>
	[HideInInspector] public List<string> AnimCodeMirror = new List<string>();
	protected int animCodeLength;
	protected int[] tmpArrAnim;

	//Status / Flag
	protected bool bolehCekOver = true;
	/// <summary>
	/// Gate for PlayAnimCodeFrame, which does nothing while this is false; only the play methods
	/// set it.
	/// </summary>
	protected bool bolehPlayAnimasiAnimCode;
	protected bool isMouseOver = false;

	public bool isChangedAnimCode = false;

  	protected string currentLabel;	
	protected int lastIdxAnimation = -1;
	protected int lastIdxFrame = -1;
	protected int animCodeMaxIdx = 0;
	protected int animDefaultMaxIdx = 0;
	protected DefaultAnimCodeCls AnimationDefault = new DefaultAnimCodeCls();

	/// <summary>
	/// Replaces any earlier delegate; CheckPoint calls it instead of the base changeDelegate.
	/// </summary>
	public void SetValueChangedDelegateMaxi(ValueChangedDelegateMaxi del, int data)
	{
		valueChangedDelegateMaxi = del;
		valueChangedDelegateData = data;
	}

	public void RemoveValueChangedDelegateMaxi()
	{
		valueChangedDelegateData = -1;
		valueChangedDelegateMaxi = null;
	}

	/// <summary>
	/// StopAnim calls this with data on every stop, including stops caused by Hide and gotoAndStop.
	/// </summary>
	public void SetAnimCompleteDelegateMaxi(AnimCompleteDelegateMaxi del, int data)
	{
		animCompleteDelegateMaxi = del;
		animCompleteDelegateData = data;
	}

    /// <summary>
    /// Keeps one listener per event, so a new call replaces the old one; events other than
    /// MOUSEOVER and MOUSEOUT are ignored.
    /// </summary>
    public void addEventListener(MouseEvent evt, MaxiDelegate del)
	{
		if(evt == MouseEvent.MOUSEOVER)
			overDel = del;
		else if(evt == MouseEvent.MOUSEOUT)
			outDel = del;
	}

	/// <summary>
	/// A target of -1 is ignored, which leaves any existing frame listener in place.
	/// </summary>
	public void addFrameEventListener(int targetFrame, MaxiDelegate del)
	{
		if(targetFrame != -1)
		{
			tFrameDel = del;
			targetFrameEvent = targetFrame;
		}
	}

	public void removeEventListener(MouseEvent evt)
	{
		if(evt == MouseEvent.MOUSEOVER)
			overDel = null;
		else if(evt == MouseEvent.MOUSEOUT)
			outDel = null;
	}

	public void removeFrameEventListener()
	{
		tFrameDel = null;
		targetFrameEvent = -1;
	}
	
	/// <summary>
	/// Adds time to the accumulator, then plays one frame for each whole delay period it holds and
	/// keeps the remainder. Example: delay 0.1 and an accumulated 0.25 play two frames and leave
	/// 0.05. Always returns false.
	/// </summary>
	public bool StepAnimCode(float time)
	{
		if(this == null)
		{
			return false;
		}

		Timing_Anim_Code += time;

		if(Index_Anim_Code != -1)
		{
			if(AnimasiAnimCode[Index_Anim_Code].delay == 0)
			{
				//Default Delay to avoid Crash if manipulated caused 0 delay inside the list
				AnimasiAnimCode[Index_Anim_Code].delay = 0.1f; 
			}
			
			AdvFrameTime = Timing_Anim_Code / AnimasiAnimCode[Index_Anim_Code].delay;
			// Looping over whole periods lets a long time step catch up by several frames in one
			// call.
			while (AdvFrameTime >= 1.0f)
			{
				AdvFrameTime -= 1.0f;
				Timing_Anim_Code -= AnimasiAnimCode[Index_Anim_Code].delay;
				PlayAnimCodeFrame(Index_Anim_Code);
			}
		}
		else
		{
			if(AnimationDefault.delay == 0)
			{
				AnimationDefault.delay = 0.1f;
			}

			// Same stepping for the default sequence, with the zero delay again replaced by 0.1.
			AdvFrameTime = Timing_Anim_Code / AnimationDefault.delay;
			while (AdvFrameTime >= 1.0f)
			{
				AdvFrameTime -= 1.0f;
				Timing_Anim_Code -= AnimationDefault.delay;
				PlayAnimCodeFrame(Index_Anim_Code);
			}
		}

		return false;
	}

	/// <summary>
	/// Shows the frame at the sequence's current position, fires the frame listener if that frame
	/// matches, then advances the position and handles the end of the sequence.
	/// </summary>
	private void PlayAnimCodeFrame(int indexAnimasi)
	{
		if(indexAnimasi == -1) 
		{
			//MEMAINKAN ANIMASI DEFAULT via "AnimationDefault()"
			currentLabel = "DefaultAnim";
			if(bolehPlayAnimasiAnimCode == true)
			{					
				// GetItemPos is given nowIdx+1, so nowIdx counts from zero while the item position
				// counts from one. Because Start builds the sequence 0..max-1, the frame shown
				// equals the index there.
				SetCurFrame(System.Convert.ToInt32(ButtonMaxiSupport.GetItemPos(AnimationDefault.animCode, AnimationDefault.nowIdx+1)));	
				AnimationDefault.nowFrame = System.Convert.ToInt32(ButtonMaxiSupport.GetItemPos(AnimationDefault.animCode, AnimationDefault.nowIdx+1));
				// event OnFrame pada MovieClip Flash
				if (tFrameDel != null&& this.targetFrameEvent == AnimationDefault.nowFrame) 
				{					
					tFrameDel(this);					
				}
				lastFrame = AnimationDefault.nowFrame;
				AnimationDefault.nowIdx++;
				// With endOfFrame 5, the item at index 5 still plays; nowIdx then becomes 6, and
				// playback stops.
				if(isGotoAndPlayThenStop && AnimationDefault.nowIdx > endOfFrame)
				{
					this.StopAnim();
					isGotoAndPlayThenStop = false;
				}
				// Jumps back to startOfFrame rather than 0 once the index passes endOfFrame.
				if(isGotoAndPlayThenLoop && AnimationDefault.nowIdx > endOfFrame)
				{
					AnimationDefault.nowIdx = startOfFrame;					
				}
				// Reaching the item count stops a one-shot sequence and wraps a looping one to 0.
				if(AnimationDefault.loop == false)
				{
					if(AnimationDefault.nowIdx == ButtonMaxiSupport.GetItemCount(AnimationDefault.animCode))
					{
						this.StopAnim();	
					}
					
				}
				else
				{
					if(AnimationDefault.nowIdx == ButtonMaxiSupport.GetItemCount(AnimationDefault.animCode))
					{
						AnimationDefault.nowIdx = 0;		
					}	
				}
				
			}			
		}
		else
		{
			//MEMAINKAN ANIMASI via "AnimasiAnimCode()"
			currentLabel = AnimasiAnimCode[indexAnimasi].name;//Current Label Set Here
			if(bolehPlayAnimasiAnimCode == true)
			{									
				// Subtracts 1 to turn the stored 1-based value into the frame index passed to
				// SetCurFrame.
				AnimasiAnimCode[indexAnimasi].nowFrame = AnimasiAnimCode[indexAnimasi].animCodeExecute[AnimasiAnimCode[indexAnimasi].nowIdx]-1;
					
					// A frame at or beyond the sprite's frame count is not shown, but it is still
					// recorded as nowFrame and can still fire the frame listener.
					if(AnimasiAnimCode[indexAnimasi].nowFrame < getMaxFrame())
					{
						SetCurFrame(AnimasiAnimCode[indexAnimasi].nowFrame);
					}

				// event OnFrame pada MovieClip Flash
				if(tFrameDel != null && targetFrameEvent == AnimasiAnimCode[indexAnimasi].nowFrame)
				{
					tFrameDel(this);
				}

					lastFrame = AnimasiAnimCode[Index_Anim_Code].nowFrame;
				
				// Reverse mode walks the list backwards, so its end is index -1 instead of Count.
				if(reverseAnimCode == false)
					AnimasiAnimCode[indexAnimasi].nowIdx++;
				else
					AnimasiAnimCode[indexAnimasi].nowIdx--;
				
				if(AnimasiAnimCode[indexAnimasi].loop == false)
				{
					if(reverseAnimCode == false)
					{
						if(AnimasiAnimCode[indexAnimasi].nowIdx == AnimasiAnimCode[indexAnimasi].animCodeExecute.Count)
						{
							this.StopAnim();
						}
					}
					else
					{
						if(AnimasiAnimCode[indexAnimasi].nowIdx == -1)
						{
							this.StopAnim();
						}
					}
				}
				else
				{
					// Looping wraps forward play to 0 and reverse play to the last element.
					if(reverseAnimCode == false)
					{
						if(AnimasiAnimCode[indexAnimasi].nowIdx == AnimasiAnimCode[indexAnimasi].animCodeExecute.Count)
						{
							AnimasiAnimCode[indexAnimasi].nowIdx = 0;
						}					
					}
					else
					{
						if(AnimasiAnimCode[indexAnimasi].nowIdx == -1 )
						{
							AnimasiAnimCode[indexAnimasi].nowIdx = AnimasiAnimCode[indexAnimasi].animCodeExecute.Count -1;
						}
					}
					
				}
			}
			
		}
	}
	
	public IFrameAnimatable prev_IFA
	{
		get{ return f_prev; }
		set{ f_prev = value; }
	}
	
	public IFrameAnimatable next_IFA
	{
		get{ return f_next; }
		set{ f_next = value; }
	}

	/// <summary>
	/// Unregisters from CodeAnimPump before base teardown.
	/// </summary>
	public override void OnDestroy()
	{
		removeFromAnimCodeList();
		base.OnDestroy();
	}

  /// <summary>
  /// Disabling sets the DISABLED state. Re-enabling from disabled restores NORMAL and stops the
  /// base animation. Setting true while already enabled changes nothing else.
  /// </summary>
  public override bool controlIsEnabled
  { 
    get { return m_controlIsEnabled; }
    set
    { 
      bool wasDisabled = !m_controlIsEnabled;
      m_controlIsEnabled = value;
      
      if(!value)
      {
        SetControlState(CONTROL_STATE.DISABLED);
      }
      else if(wasDisabled)
      {
        SetControlState(CONTROL_STATE.NORMAL); 
        base.StopAnim();
      }
    }
  }
	
	/// <summary>
	/// Removes any Module component first. At runtime it then builds the default sequence covering
	/// every frame of the current sprite animation.
	/// </summary>
	public override void Start()
  {
    base.Start();

    base.StopAnim();
		
		if(GetComponent<Module>() != null)
		{
			DestroyImmediate(GetComponent<Module>());
		}
	
		if (Application.isPlaying == true)//Berarti Script sudah dimainkan, Runtime
		{
			//DefaultAnim, Default Frame Per Sprite
			AnimationDefault.name = "DefaultAnim";
			AnimationDefault.animCode = ButtonMaxiSupport.CreateSequensialNumber(0, getMaxFrame()-1);
			animDefaultMaxIdx = ButtonMaxiSupport.GetItemCount(AnimationDefault.animCode);
			AnimationDefault.nowIdx = 0;
			AnimationDefault.loop = DefaultAnimLoop;
			AnimationDefault.delay = DefaultAnimDelay;
			
			if(AutoplayControlAnimOnStart == true)
			{
				// Stopping first also fires the completion delegate before autoplay begins.
				this.StopAnim();
				PlayAnim();
			}
		}
    
		isChangedAnimCode = true;
	}

	/// <summary>
	/// Uses base.StopAnim, which bypasses this class's override, so no completion delegate fires.
	/// The button still leaves CodeAnimPump, and input is unlocked.
	/// </summary>
	protected override void OnEnable()
  {
		base.OnEnable();
		if (Application.isPlaying == true)
		{
			lockInput = false;
			base.StopAnim();
			animating = false;
			bolehPlayAnimasiAnimCode = false;
			removeFromAnimCodeList();
		}    
  }
	
	/// <summary>
	/// Locks input and halts code animation while disabled, again without firing completion
	/// delegates.
	/// </summary>
	protected override void OnDisable()
  {
		base.OnDisable();
		
		if (Application.isPlaying == true) //Berarti Script sudah dimainkan, Runtime
		{
			lockInput = true;
			base.StopAnim();
			animating = false;
			bolehPlayAnimasiAnimCode = false;
			removeFromAnimCodeList();
		}    
  }

	public string GetCurrentLabel()
	{
		return currentLabel;
	}
	
	/// <summary>
	/// Falls back to the default sequence's frame when Index_Anim_Code is -1 or there are no
	/// entries.
	/// </summary>
	public int GetCurrentFrame()
	{
		if(Index_Anim_Code == -1 || AnimasiAnimCode.Count == 0)
		{
			lastFrame = AnimationDefault.nowFrame;
			return lastFrame;
		}
		
		lastFrame = AnimasiAnimCode[Index_Anim_Code].nowFrame;
		return lastFrame;
	}
	
	protected void SetCurrentFrame(int frame)
	{
		setDefaultFrame = frame;
		SetCurFrame(frame);
	}
	
	public int getMaxFrame()
	{
		if (GetCurAnim() != null) 
		{
			lastMaxFrame = GetCurAnim().GetFrameCount();
			return lastMaxFrame;
		}
		
		return lastMaxFrame;
	}

	/// <summary>
	/// The frame becomes AnimationDefault.nowIdx, which is a position in the default sequence; the
	/// first argument passed to PlayAnim has no effect on playback.
	/// </summary>
	public void gotoAndPlay(int CurFrame)
	{
		this.PlayAnim(0, CurFrame);
	}
	
	/// <summary>
	/// Only endOfFrame is set because this mode stops rather than jumps back.
	/// </summary>
	public void gotoAndPlayThenStop(int startFrame, int endFrame)
	{
		this.isGotoAndPlayThenLoop = false;
		this.isGotoAndPlayThenStop = true;
		this.endOfFrame = endFrame;
		gotoAndPlay(startFrame);
	}
	
	public void gotoAndPlayThenLoop(int startFrame, int endFrame)
	{
		this.isGotoAndPlayThenStop = false;
		this.isGotoAndPlayThenLoop = true;
		this.startOfFrame = startFrame;
		this.endOfFrame = endFrame;
		gotoAndPlay(startFrame);
	}
	
	/// <summary>
	/// Stops immediately, then sets the frame in a coroutine, which needs an active GameObject to
	/// start.
	/// </summary>
	public void gotoAndStop(int CurFrame)
	{
		this.StopAnim();	
		//Cuma Isi Frame
		if(this != null && gameObject.active)
		{
			IEnumerator GTAS = GotoAndStopCouroutine(CurFrame);
			if(GTAS!=null) 
				StartCoroutine(GTAS);
		}
	}

	/// <summary>
	/// If the button has not started or is hidden, runs base.Start and waits a frame before setting
	/// the frame. It then switches to the default sequence at position CurFrame, so a later step
	/// continues from there.
	/// </summary>
	protected IEnumerator GotoAndStopCouroutine(int CurFrame)
	{
		if(!m_started || m_hidden)
		{
			base.Start();
			yield return null;
		}

		if(this == null)
		{
			yield return null;
		}
		
		lastFrame = CurFrame;
		SetCurFrame(CurFrame);
		Index_Anim_Code = -1;
		AnimationDefault.nowFrame = CurFrame;
		AnimationDefault.nowIdx = CurFrame;
	}

	public bool isOver()
	{
		return isMouseOver;
	}

	/// <summary>
	/// Clearing the label means GetCurrentLabel returns an empty string for a stopped button.
	/// </summary>
	public void removeFromAnimCodeList()
	{
		CodeAnimPump.Remove(this);
		currentLabel = string.Empty;
	}
	
	/// <summary>
	/// When the entry count has changed, rebuilds the whole mirror from the animCode strings. In
	/// either case it re-parses any entry whose parsed list length disagrees with its string.
	/// </summary>
	protected void isChangeMirror()
	{
		if(checkMirrorCount())
		{
			AnimCodeMirror.Clear();
			
			for(int i=0;i<AnimasiAnimCode.Count;i++)
			{
				AnimCodeMirror.Add(AnimasiAnimCode[i].animCode);
			}
			
			checkAnimCodeExecute();	
		}
		else
		{
			checkAnimCodeExecute();
		}
	}
	
	/// <summary>
	/// Runs only outside play mode and returns at once while playing.
	/// </summary>
	protected void doCheckMirror()
	{
		if(Application.isPlaying != false)
		{
			return ;
		}

		isChangeMirror();
	}
	
	protected bool checkMirrorCount()
	{
		if(AnimasiAnimCode.Count != AnimCodeMirror.Count)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Only item counts are compared, so an edit that keeps the same number of items is not
	/// re-parsed here.
	/// </summary>
	protected void checkAnimCodeExecute()
	{
		for(int i=0; i<AnimasiAnimCode.Count ;i++)
		{
			if(ButtonMaxiSupport.GetItemCount(AnimasiAnimCode[i].animCode) != AnimasiAnimCode[i].animCodeExecute.Count)
			{
				copyAnimcodeExecute(i);
				Debug.Log("==================================================");
				Debug.Log("Object = "+this.name);
				Debug.Log("Index AnimCode = "+i);
				Debug.Log("Has Applied !!!");
			}
		}
	}
	
	/// <summary>
	/// The mirror slot must already exist, which isChangeMirror ensures by rebuilding the mirror
	/// when counts differ. int.Parse throws on any item that is not an integer.
	/// </summary>
	protected void copyAnimcodeExecute(int index)
	{
		//Erase Before Mirroring
		AnimasiAnimCode[index].animCodeExecute.Clear();
		AnimCodeMirror[index] = AnimasiAnimCode[index].animCode;
		for(int j=0; j<ButtonMaxiSupport.GetItemCount(AnimasiAnimCode[index].animCode) ;j++)
		{
			if(AnimasiAnimCode[index].animCode != string.Empty)
			{
				int temp = int.Parse(ButtonMaxiSupport.GetItemPos(AnimasiAnimCode[index].animCode, (j+1)));
				AnimasiAnimCode[index].animCodeExecute.Add(temp);
			}
			else
			{
				break;
			}
		}
	}

	/// <summary>
	/// Fires exactly one completion callback: the Maxi delegate with its data when one is set,
	/// otherwise the base animCompleteDelegate.
	/// </summary>
	public override void StopAnim()
	{
		animating = false;
		bolehPlayAnimasiAnimCode = false;
		removeFromAnimCodeList();
		
		if(animCompleteDelegateMaxi != null)
			animCompleteDelegateMaxi(this, animCompleteDelegateData);
		else if(animCompleteDelegate != null)
			animCompleteDelegate(this);
	}

	/// <summary>
	/// Restarts the default sequence from position 0 with a cleared time accumulator.
	/// </summary>
	public void PlayAnim()
	{
		currentLabel = "DefaultAnim";
		Timing_Anim_Code = 0;
        removeFromAnimCodeList();
		bolehPlayAnimasiAnimCode = true;
		AnimationDefault.nowIdx = 0;
		Index_Anim_Code = -1;
		animating = true;
		//mengaktifkan pemroses timer playanimcode
		CodeAnimPump.Add(this);
	}
	
	/// <summary>
	/// Like PlayAnim(), but starts the default sequence at position frame.
	/// </summary>
	public void PlayAnim(int index, int frame)
	{
		currentLabel = "DefaultAnim";
		Timing_Anim_Code = 0;
        removeFromAnimCodeList();
		Index_Anim_Code = -1;
		AnimationDefault.nowIdx = frame;
		bolehPlayAnimasiAnimCode = true;
		animating = true;
		//mengaktifkan pemroses timer playanimcode
		CodeAnimPump.Add(this);
	}

	/// <summary>
	/// Plays the first entry whose name matches; if no entry matches, nothing changes.
	/// </summary>
	public void playAnimCode(string name)
	{
		reverseAnimCode = false;
		
		for (int i=0 ;i<AnimasiAnimCode.Count; i++)
		{
			if (AnimasiAnimCode[i].name == name)
			{
				animCodeMaxIdx =ButtonMaxiSupport.GetItemCount(AnimasiAnimCode[i].animCode);	
				Timing_Anim_Code = 0;
				Index_Anim_Code = i;
				currentLabel = AnimasiAnimCode[Index_Anim_Code].name;//Current Label Set Here
				removeFromAnimCodeList();
				bolehPlayAnimasiAnimCode = true;
				AnimasiAnimCode[Index_Anim_Code].nowIdx = 0;
				animating = true;
				//mengaktifkan pemroses timer playanimcode
				CodeAnimPump.Add(this);
				break;
			}
		}
		
	}

	/// <summary>
	/// No range check is made, so an out-of-range index throws from the List indexer.
	/// </summary>
	public void playAnimCode(int indexAnimCode)
	{		
		reverseAnimCode = false;
				animCodeMaxIdx =ButtonMaxiSupport.GetItemCount(AnimasiAnimCode[indexAnimCode].animCode);	
				Timing_Anim_Code = 0;
                
				removeFromAnimCodeList();
				Index_Anim_Code = indexAnimCode;
				currentLabel = AnimasiAnimCode[Index_Anim_Code].name;//Current Label Set Here
                
				bolehPlayAnimasiAnimCode = true;
				AnimasiAnimCode[Index_Anim_Code].nowIdx = 0;
				animating = true;
				//mengaktifkan pemroses timer playanimcode
				CodeAnimPump.Add(this);
	}
	
	/// <summary>
	/// Starts at the last parsed element and steps toward index 0.
	/// </summary>
	public void playAnimCodeInReverse(string name)
	{		
		reverseAnimCode = true;
		
		for (int i=0 ;i<AnimasiAnimCode.Count; i++)
		{
			if (AnimasiAnimCode[i].name == name)
			{
				animCodeMaxIdx =ButtonMaxiSupport.GetItemCount(AnimasiAnimCode[i].animCode);	
				Timing_Anim_Code = 0;
				Index_Anim_Code = i;
				currentLabel = AnimasiAnimCode[Index_Anim_Code].name;//Current Label Set Here
                
				removeFromAnimCodeList();
				bolehPlayAnimasiAnimCode = true;
				AnimasiAnimCode[Index_Anim_Code].nowIdx = AnimasiAnimCode[Index_Anim_Code].animCodeExecute.Count-1;
				animating = true;
				//mengaktifkan pemroses timer playanimcode
				CodeAnimPump.Add(this);
				break;
			}
		}
		
	}

	public void playAnimCodeInReverse(int indexAnimCode)
	{		
		reverseAnimCode = true;
				
				animCodeMaxIdx =ButtonMaxiSupport.GetItemCount(AnimasiAnimCode[indexAnimCode].animCode);	
		  
				Timing_Anim_Code = 0;
                
				removeFromAnimCodeList();
				Index_Anim_Code = indexAnimCode;
				currentLabel = AnimasiAnimCode[Index_Anim_Code].name;//Current Label Set Here
				
				bolehPlayAnimasiAnimCode = true;
				AnimasiAnimCode[Index_Anim_Code].nowIdx = AnimasiAnimCode[indexAnimCode].animCodeExecute.Count-1;
				animating = true;
				//mengaktifkan pemroses timer playanimcode
				CodeAnimPump.Add(this);
	}

	public bool LockInput
	{
		set {this.lockInput = value;}
		get	{return this.lockInput;}
	}

	/// <summary>
	/// Steps run in this order: the enabled and lock checks, then the pause check, then hover
	/// detection and over/out callbacks. Next come inputDelegate and the click check, or
	/// retargeting when the hit pixel is too transparent.
	/// </summary>
	public override void OnInput(ref POINTER_INFO ptr)
	{
		if(!m_controlIsEnabled)
		{
			return ;			
		}
		
		if(lockInput == true)
		{
			return ;
		}

		// While timeScale is 0 and checkOnPauseMode is false, the input is dropped and a
		// non-disabled button is reset to NORMAL.
		if(Time.timeScale == 0 && !checkOnPauseMode)
		{
			if(this.controlState != CONTROL_STATE.DISABLED)
			{
				SetControlState(CONTROL_STATE.NORMAL);
			}
			return ;		
		}

		if(!IsHidden() && this != null)
		{	
			if(bolehCekOver)
			{
				// Hover is tested only on MOVE and NO_CHANGE events from non-touchpad pointers
				// whose ray hit this button's collider.
				if (ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE || ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE )
				{
					if(ptr.type != POINTER_INFO.POINTER_TYPE.TOUCHPAD)
					{
						if(ptr.hitInfo.collider == this.collider)
						{
							if(pointOnSprite<=0)
							{
								if(isMouseOver == false)
								{
									if(soundOnOver != null)
									{
										soundOnOver.PlayOneShot(soundOnOver.clip);
									}
									isMouseOver = true;
								}
							}
							else
							{
								float alphaMin = ((float)pointOnSprite/255);
								// Adds the frame's UV origin, scaled by sizeUnitsPerUV, to the hit
								// offset from the sprite's lower-left corner (position minus half
								// the size). The sum is used directly as a texel coordinate.
								this.checkPos = new Vector2((frameInfo.uvs.xMin * sizeUnitsPerUV.x) + ptr.hitInfo.point.x - (this.transform.position.x - this.width/2),
			                        (frameInfo.uvs.yMin * sizeUnitsPerUV.y) + ptr.hitInfo.point.y - (this.transform.position.y - this.height/2));
							
								if(m_spriteMesh != null)
								{
									// Without a sprite mesh, pixelResult keeps its value from the
									// previous call.
									pixelResult = ((Texture2D)this.m_spriteMesh.texture).GetPixel((int)(this.checkPos.x), (int)(this.checkPos.y));
								}

								if(pixelResult.a >= alphaMin)
								{
									if(isMouseOver == false)
									{
										if(soundOnOver != null && ptr.evt != this.whenToInvoke)
										{
											soundOnOver.PlayOneShot(soundOnOver.clip);
										}											
										isMouseOver = true;
									}
								}
								else if((ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE_OFF) || 
									(ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE) || 
									(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF) || 
									(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE && ptr.evt != this.whenToInvoke))
								{
									isMouseOver = false;
								}															
							}
						}
					}
				}
				//melakukan penghitungan untuk draging (WasMouseOver)
				else if((ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE_OFF) || 
					(ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE) || 
					(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF) || 
					(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE && ptr.evt != this.whenToInvoke))
				{
					isMouseOver = false;
				}
			}
			
			// Leaving hover fires outDel once and records MOUSEOUT. The next not-over call moves
			// to NOACTION and re-allows hover checks.
			if(isMouseOver == false)
			{
				if(mouseEvt == MouseEvent.MOUSEOVER)
				{
					mouseEvt = MouseEvent.MOUSEOUT;
					if(outDel != null)
					{
						outDel(this);
					}
				}
				else
				{
					mouseEvt = MouseEvent.NOACTION;
					bolehCekOver = true;
				}
			}
			else if(isMouseOver == true)
			{
				if(mouseEvt != MouseEvent.MOUSEOVER)
				{
					mouseEvt = MouseEvent.MOUSEOVER;
					if(overDel != null)
					{
						overDel(this);
					}
				}
			}
			
			if(inputDelegate != null)
				inputDelegate(ref ptr );	
			                                      
			// Clamping keeps alphaMin at or below 1; it takes effect from the next use, since the
			// hover test has already run.
			if(pointOnSprite > 255)
			{
				pointOnSprite = 255;
			}
			
			// With pixel testing off, every event goes straight to CheckPoint.
			if(pointOnSprite <= 0)
			{
				CheckPoint(ptr);
			}
			else
			{
				if(this != null)
				{			
						 float alphaMin = ((float)pointOnSprite/255);
						 this.checkPos = new Vector2((frameInfo.uvs.xMin * sizeUnitsPerUV.x) + ptr.hitInfo.point.x - (this.transform.position.x - this.width/2),
			           					 (frameInfo.uvs.yMin * sizeUnitsPerUV.y) + ptr.hitInfo.point.y - (this.transform.position.y - this.height/2));
					     
					     if (m_spriteMesh != null) {
					       pixelResult = ((Texture2D)m_spriteMesh.texture).GetPixel((int)(this.checkPos.x), (int)(this.checkPos.y));
					     }
						
						 if(pixelResult.a >= alphaMin){
						 	CheckPoint(ptr);
						 }
						 else if (ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG && this.controlState != CONTROL_STATE.ACTIVE)
                         {
                           SetControlState(CONTROL_STATE.ACTIVE);
                         }
						 else
						 {	
						 	// Looks for another UI object under the pointer. Hits are scanned from
						 	// the last down to index 1, and the first one with an IUIObject of a
						 	// different name receives the input through Retarget.
						 	RaycastHit[] AllHitObjects = Physics.RaycastAll(ptr.ray, ptr.rayDepth, ptr.layerMask);
							if (AllHitObjects.Length > 1)
							{							
							   for(int i = AllHitObjects.Length-1; i > 0 ; i--)
							   {
							   		
									if(AllHitObjects[i].collider.gameObject.GetComponent("IUIObject") != null)
									{			  
										  IUIObject anu = (IUIObject)AllHitObjects[i].collider.gameObject.GetComponent("IUIObject");
											if(anu.name != this.name)
											{
												UIManager.instance.Retarget(this, anu);
												break;
											}
									}
							   	}
							}
							bolehCekOver = true;
						 }
				}
			}				
		}
	}
	
	/// <summary>
	/// Ensures Start has run, disables the collider while hidden at runtime, and stops animation
	/// when a hidden button is shown again.
	/// </summary>
	public override void Hide(bool tf)
	{
		if(!m_started)
		{
			Start();
		}

		bool wasHidden = IsHidden();
		m_hidden = tf;
		
		if(m_spriteMesh != null)
		{
			m_spriteMesh.Hide(tf);
		}
		
		
		if(Application.isPlaying && this.collider != null)
		{
			this.collider.enabled = !tf;
		}
		if(wasHidden == true && tf == false)
		{
			if(Application.isPlaying)
			{
				this.StopAnim();
			}
		}
		this.UpdateCollider();
	}	

	/// <summary>
	/// Runs the click action when the event matches whenToInvoke: it plays the click sound, calls
	/// the named method after its delay, then fires the change delegate. bolehCekOver is set true
	/// again at the end, so it stays false only during the call.
	/// </summary>
	private void CheckPoint(POINTER_INFO ptr)	
	{
		if(deleted)
		{
			return ;
		}
		
		// The call back into OnInput ends there, since OnInput returns at once when disabled and
		// skips its body when hidden.
		if(!m_controlIsEnabled || IsHidden())
		{
			OnInput(ref ptr);
			return ;
		}
			
		if(ptr.evt == this.whenToInvoke)
		{
			bolehCekOver = false; //kunci tidak bisa diover lagi sampai click selesai
			
			if(soundOnClick != null)
			{
				soundOnClick.PlayOneShot(soundOnClick.clip);
			}
			
			if(scriptWithMethodToInvoke != null )
			{
				scriptWithMethodToInvoke.Invoke(methodToInvoke, delay);
			}
			
			// The Maxi change delegate with its data wins over the base changeDelegate; only one
			// fires.
			if(valueChangedDelegateMaxi != null)
				valueChangedDelegateMaxi(this, valueChangedDelegateData);
			else if(changeDelegate != null)
				changeDelegate(this);
		}
		
		//Edited over & click hanya sekali dilakukan
		bolehCekOver = true;  
    	}
	
	/// <summary>
	/// Creates a new GameObject at pos and adds this component; new hides the base Create so the
	/// result is typed as UIButtonMaxi.
	/// </summary>
	public new static UIButtonMaxi Create(string name, Vector3 pos)
	{
		GameObject tp = new GameObject(name);
		tp.transform.position = pos;

		return tp.AddComponent(typeof(UIButtonMaxi)) as UIButtonMaxi;
	}
	
	public new static UIButtonMaxi Create(string name, Vector3 pos, Quaternion rotation)
	{
		GameObject tp = new GameObject(name);
		tp.transform.position = pos;
		tp.transform.rotation = rotation;

		return tp.AddComponent(typeof(UIButtonMaxi)) as UIButtonMaxi;
	}
	
	#region IObjMaxi Members

	public void SetAnimCompleteDelegateObjMaxi(AnimCompleteDelegateObjMaxi del, int data)
	{
		
	}

	/// <summary>
	/// Explicit interface members that expose the component's own gameObject and transform through
	/// IObjMaxi.
	/// </summary>
	GameObject IObjMaxi.gameObject
	{
		get { return gameObject; }
	}

	Transform IObjMaxi.transform
	{
		get { return transform; }
	}

	#endregion
}
