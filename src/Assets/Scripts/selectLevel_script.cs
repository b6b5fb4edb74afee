/*
 * Builds a paged level-select screen and handles swiping, paging buttons, tutorial overlays and
 * level picks. getReady creates the page sprites, the per-page tutorial overlays and one box per
 * level, lays the boxes out in grids and parents them under parentSet, whose x position (0, -1024
 * ... -4096) selects the visible page. Update drags parentSet while the mouse is held. Release or
 * the prev/next buttons call changePage, which tweens to a page and locks input until setDelegate
 * runs on completion. blhKlik and first gate this cycle, and lastParentPos holds the resting
 * position that drag limits, page choice and level clicks all compare against.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class selectLevel_script : MonoBehaviour
{
	public GameObject parentSet;

	/// <summary>
	/// Four tutorial overlays, one for each page from set2 to set5; tutorSplash, btnClose and
	/// blurBG share the same index, which closeTutor and setTutorBack rely on.
	/// </summary>
	private exSprite[] tutorSplash = new exSprite[4];
	private UIButton[] btnClose = new UIButton[4];
	private UIButtonMaxi[] blurBG = new UIButtonMaxi[4];
	private exSprite set1;
	private exSprite set2;
	private exSprite set3;
	private exSprite set4;
	private exSprite set5;
	private exSprite background;
	/// <summary>
	/// Sized for the 100 non-demo boxes; only the first maxBox entries are filled and iterated.
	/// </summary>
	private UIButtonMaxi[] boxLevel = new UIButtonMaxi[100];
	/// <summary>
	/// num and star grow only for boxes that get a number or star sprite, so their indexes do not
	/// line up with level indexes.
	/// </summary>
	private List<UIButtonMaxi> num = new List<UIButtonMaxi>();
	private List<UIButtonMaxi> star = new List<UIButtonMaxi>();
	private UIButtonMaxi back;
	private UIButtonMaxi prev;
	private UIButtonMaxi next;
	private UIButtonMaxi tmpObj;
	private Vector3 inputPos;
	/// <summary>
	/// Resting position of parentSet, updated only when a tween completes; the visible page is -x /
	/// widthSet, e.g. x = -2048 shows set3.
	/// </summary>
	private Vector3 lastParentPos;
	private int maxBox;

	/// <summary>
	/// Page index bounds and page width in world units, set in Start and used to stop dragging and
	/// paging past the first and last page.
	/// </summary>
	private int smallestSet;
	private int largestSet;
	private int widthSet;
	/// <summary>
	/// Horizontal pointer delta since the last frame the pointer moved, signed in Update and
	/// absolute in changePage.
	/// </summary>
	float selisih = 0;
	float sec = 0;
	/// <summary>
	/// While first is set, the next held frame only records inputPos instead of moving the pages,
	/// so a new press never jumps by the gap left from the previous gesture.
	/// </summary>
	bool first = false;
	bool blhKlik;
	float lastTouchTime;
	float speed;
	bool moveLeft;
	bool moveRight;
	int idxTutor;

	/// <summary>
	/// Set when changePage starts a zero-length tween, so setDelegate skips restoring the tutorial
	/// overlay.
	/// </summary>
	bool notMoving = false;

	/// <summary>
	/// True on every frame the left button is held, not only on the press frame.
	/// </summary>
	bool onDown ()
	{
		if (Input.GetMouseButton (0))
			return true;
		return false;
	}

	bool onUp ()
	{
		if (Input.GetMouseButtonUp (0))
			return true;
		return false;
	}

	void Start ()
	{
		Input.multiTouchEnabled = false;

		CustomCursor.HideCursor (false);
		// Coming back from the game scene, the marker is cleared so it is not matched again, and
		// the game music object is destroyed.
		if (GlobalInstance.Instance.SCENEBEFORE == "PushTheBox - Game") {
			GlobalInstance.Instance.SCENEBEFORE = string.Empty;
			Destroy (GameObject.Find ("BGM-Game(Clone)"));
		}

		getReady ();
		// first and blhKlik start true so the first held frame only records the press point.
		first = true;
		blhKlik = true;
		moveLeft = false;
		moveRight = false;
		smallestSet = 0;
		largestSet = 4;
		widthSet = 1024;
		idxTutor = -1;
		// Read after getReady because getReady moves parentSet to the page of the last played
		// level.
		lastParentPos = parentSet.transform.position;
	}

	void Update ()
	{
		if (!SaveValue.Instance.IN_DEMO) {
			if (onDown ()) {
				if (!first && blhKlik) {
					// Only frames where the pointer moved in world space shift the pages;
					// lastTouchTime then marks the latest movement, which changePage uses for
					// flick speed.
					if (inputPos != Camera.mainCamera.ScreenToWorldPoint (Input.mousePosition)) {
						selisih = Camera.mainCamera.ScreenToWorldPoint (Input.mousePosition).x - inputPos.x;
						inputPos = Camera.mainCamera.ScreenToWorldPoint (Input.mousePosition);
						lastTouchTime = Time.realtimeSinceStartup;
						// Limits are checked against the resting page, not the current drag
						// position: on page 0 (lastParentPos.x = 0) a rightward drag fails 0 > 0
						// and is ignored, while a leftward drag passes 0 < 4096.
						if (selisih > 0 && Mathf.Abs (Mathf.Round (lastParentPos.x)) > smallestSet * widthSet || selisih < 0 && Mathf.Abs (Mathf.Round (lastParentPos.x)) < largestSet * widthSet) {
							parentSet.transform.position = new Vector3 (parentSet.transform.position.x + selisih, 0, 0);
						}
					}
				} else {
					// Runs on the first held frame after first is set, and on every held frame
					// while a tween has blhKlik cleared.
					first = false;
					inputPos = Camera.mainCamera.ScreenToWorldPoint (Input.mousePosition);
					lastTouchTime = Time.realtimeSinceStartup;
				}
			} else {
				if (onUp ()) {
					// Releasing snaps to a page unless a tween is already running.
					if (blhKlik)
						changePage ();
				}
			}
		}
	}

	void getReady ()
	{
		if (SaveValue.Instance.IN_DEMO) {
			// In demo mode a single page sprite is shown, chosen by MODE 1 or 2; any other MODE
			// creates none.
			if (GlobalInstance.Instance.MODE == 1) {
				background = Instantiate (Resources.Load ("select-level/Set2", typeof(exSprite)), new Vector3 (0, 0, 900), Quaternion.identity) as exSprite;
			} else if (GlobalInstance.Instance.MODE == 2) {
				background = Instantiate (Resources.Load ("select-level/Set4", typeof(exSprite)), new Vector3 (0, 0, 900), Quaternion.identity) as exSprite;
			}
		} else {
			set1 = Instantiate (Resources.Load ("select-level/Set1", typeof(exSprite))) as exSprite;
			set2 = Instantiate (Resources.Load ("select-level/Set2", typeof(exSprite))) as exSprite;
			set3 = Instantiate (Resources.Load ("select-level/Set3", typeof(exSprite))) as exSprite;
			set4 = Instantiate (Resources.Load ("select-level/Set4", typeof(exSprite))) as exSprite;
			set5 = Instantiate (Resources.Load ("select-level/Set5", typeof(exSprite))) as exSprite;

			// One blur backdrop and close button per tutorial; every close button routes to
			// closeTutor, which finds its index by reference.
			for (int i = 0; i < 4; i++) {
				blurBG [i] = Instantiate (Resources.Load ("option/blur", typeof(UIButtonMaxi)), new Vector3 (0, 0, 820), Quaternion.identity) as UIButtonMaxi;
				FadeSprite.Do (blurBG [i], EZAnimation.ANIM_MODE.To, new Color (1f, 1f, 1f, 0.5f), EZAnimation.linear, 0, 0, null, null);
				blurBG [i].transform.localScale = new Vector3 (1.28f, 1.28f, 1);
				btnClose [i] = Instantiate (Resources.Load ("select-level/btnClose", typeof(UIButton))) as UIButton;
				btnClose [i].SetValueChangedDelegate (closeTutor);
			}

			// Each splash uses the same prefab with its own texture and is parented, with its blur
			// and close button, to the page it belongs to so it scrolls with that page.
			tutorSplash [0] = Instantiate (Resources.Load ("select-level/tutorKategori", typeof(exSprite))) as exSprite;
			Texture2D t = Resources.Load ("select-level/category/1 warehouse") as Texture2D;
			tutorSplash [0].renderer.material.mainTexture = t;
			tutorSplash [0].transform.parent = set2.transform;
			blurBG [0].transform.parent = set2.transform;
			btnClose [0].transform.parent = set2.transform;

			tutorSplash [1] = Instantiate (Resources.Load ("select-level/tutorKategori", typeof(exSprite))) as exSprite;
			t = Resources.Load ("select-level/category/2 abandoned warehouse") as Texture2D;
			tutorSplash [1].renderer.material.mainTexture = t;
			tutorSplash [1].transform.parent = set3.transform;
			blurBG [1].transform.parent = set3.transform;
			btnClose [1].transform.parent = set3.transform;

			tutorSplash [2] = Instantiate (Resources.Load ("select-level/tutorKategori", typeof(exSprite))) as exSprite;
			t = Resources.Load ("select-level/category/3 basement") as Texture2D;
			tutorSplash [2].renderer.material.mainTexture = t;
			tutorSplash [2].transform.parent = set4.transform;
			blurBG [2].transform.parent = set4.transform;
			btnClose [2].transform.parent = set4.transform;

			tutorSplash [3] = Instantiate (Resources.Load ("select-level/tutorKategori", typeof(exSprite))) as exSprite;
			t = Resources.Load ("select-level/category/4 the dungeon") as Texture2D;
			tutorSplash [3].renderer.material.mainTexture = t;
			tutorSplash [3].transform.parent = set5.transform;
			blurBG [3].transform.parent = set5.transform;
			btnClose [3].transform.parent = set5.transform;

			// Tutorials for pages already reached start dismissed, pushed to z 1000 as closeTutor
			// does; e.g. UnlockedLevel 40 dismisses the set2 and set3 tutorials and keeps those on
			// set4 and set5.
			if (SaveValue.Instance.UnlockedLevel > 12) {
				tutorSplash [0].transform.position = new Vector3 (tutorSplash [0].transform.position.x, tutorSplash [0].transform.position.y, 1000);
				blurBG [0].Hide (true);
				btnClose [0].Hide (true);
			}
			if (SaveValue.Instance.UnlockedLevel > 36) {
				tutorSplash [1].transform.position = new Vector3 (tutorSplash [1].transform.position.x, tutorSplash [1].transform.position.y, 1000);
				blurBG [1].Hide (true);
				btnClose [1].Hide (true);
			}
			if (SaveValue.Instance.UnlockedLevel > 60) {
				tutorSplash [2].transform.position = new Vector3 (tutorSplash [2].transform.position.x, tutorSplash [2].transform.position.y, 1000);
				blurBG [2].Hide (true);
				btnClose [2].Hide (true);
			}
			if (SaveValue.Instance.UnlockedLevel > 80) {
				tutorSplash [3].transform.position = new Vector3 (tutorSplash [3].transform.position.x, tutorSplash [3].transform.position.y, 1000);
				blurBG [3].Hide (true);
				btnClose [3].Hide (true);
			}
		}

		back = Instantiate (Resources.Load ("select-level/back", typeof(UIButtonMaxi)), new Vector3 (-400, 300, 800), Quaternion.identity) as UIButtonMaxi;
		back.SetValueChangedDelegate (klikBack);

		prev = Instantiate (Resources.Load ("select-level/prev", typeof(UIButtonMaxi)), new Vector3 (-450, 0, 800), Quaternion.identity) as UIButtonMaxi;

		prev.SetValueChangedDelegate (klikPrev);

		next = Instantiate (Resources.Load ("select-level/next", typeof(UIButtonMaxi)), new Vector3 (450, 0, 800), Quaternion.identity) as UIButtonMaxi;

		next.SetValueChangedDelegate (klikNext);

		float x, y;
		if (SaveValue.Instance.IN_DEMO) {
			x = -270;
			y = 190;
			maxBox = 15;
		} else {
			x = -270;
			y = 200;
			maxBox = 100;
		}
		for (int i = 0; i < maxBox; i++) {
			// Every box is created at z 1000; delayReady later moves them to z 870.
			boxLevel [i] = Instantiate (Resources.Load ("select-level/boxLevel", typeof(UIButtonMaxi)), new Vector3 (x, y, 1000), Quaternion.identity) as UIButtonMaxi;
			if (SaveValue.Instance.IN_DEMO) {
				if (i < 15) {
					if (SaveValue.Instance.SudahMain [i]) {
						boxLevel [i].gotoAndStop (1);
					} else {
						boxLevel [i].gotoAndStop (2);
					}
					boxLevel [i].SetValueChangedDelegateMaxi (changeLevel, i);

					tmpObj = Instantiate (Resources.Load ("select-level/num", typeof(UIButtonMaxi)), new Vector3 (x, y, 990), Quaternion.identity) as UIButtonMaxi;
					num.Add (tmpObj);
					num [num.Count - 1].gotoAndStop (i);
					num [num.Count - 1].transform.parent = boxLevel [i].transform;
				}
			} else {
				// Only boxes below UnlockedLevel get a click handler and a number, so locked boxes
				// stay inert; the handler receives the 0-based index i.
				if (i < SaveValue.Instance.UnlockedLevel) {
					if (SaveValue.Instance.SudahMain [i]) {
						boxLevel [i].gotoAndStop (1);
					} else {
						boxLevel [i].gotoAndStop (2);
					}
					boxLevel [i].SetValueChangedDelegateMaxi (changeLevel, i);

					tmpObj = Instantiate (Resources.Load ("select-level/num", typeof(UIButtonMaxi)), new Vector3 (x, y, 990), Quaternion.identity) as UIButtonMaxi;
					num.Add (tmpObj);
					num [num.Count - 1].gotoAndStop (i);
					num [num.Count - 1].transform.parent = boxLevel [i].transform;
				}
			}

			if (SaveValue.Instance.SudahMain [i]) {
				tmpObj = Instantiate (Resources.Load ("select-level/star", typeof(UIButtonMaxi)), new Vector3 (x, y, 990), Quaternion.identity) as UIButtonMaxi;
				star.Add (tmpObj);
				if (SaveValue.Instance.Star [i] > 0) {
					// Star frames are offset by one, e.g. Star 3 shows frame 2, and a Star of 0
					// keeps the sprite but hides it.
					star [star.Count - 1].gotoAndStop (SaveValue.Instance.Star [i] - 1);
				} else {
					star [star.Count - 1].Hide (true);
				}
				star [star.Count - 1].transform.parent = boxLevel [i].transform;
			}

			//===== insert first parent set from scratch
			if (SaveValue.Instance.IN_DEMO) {
				// Demo grid: rows of five boxes 150 apart, each row 200 lower; after i = 4 the
				// cursor returns to x -270.
				if ((i + 1) % 5 == 0 && i > 0) {
					x = -270;
					y -= 200;
				} else {
					x += 150;
				}
			} else {
				// Page 1 (levels 1-12): columns at -270, 0 and 270, rows 160 apart; after i = 11 x
				// becomes -300, the start column of the next page.
				if (i < 12) {
					if ((i + 1) % 3 == 0) {
						x = -270;
						if (i + 1 == 12) {
							x = -300;
						}
						y -= 160;
					} else {
						x += 270;
					}
				} else if (i < 36) {
					// Page 2 (levels 13-36): rows of five 150 apart, counted from i = 12. After i
					// = 31 the last row of four (i = 32..35) starts at -225, half a step in, so it
					// sits centred.
					if ((i - 12 + 1) % 5 == 0) {
						if (i + 1 == 32) {
							x = -225;
						} else
							x = -300;
						y -= 120;
					} else {
						x += 150;
						if (i + 1 == 36) {
							x = -300;
						}
					}
				} else if (i < 60) {
					// Page 3 (levels 37-60): same five-column layout, but rows break on i % 5
					// because the page starts at i = 36; the first row is i = 36..40 and the last
					// row, i = 56..59, starts at -225.
					if (i % 5 == 0) {
						if (i + 1 == 56) {
							x = -225;
						} else
							x = -300;
						y -= 120;
					} else {
						x += 150;
						if (i + 1 == 60) {
							x = -300;
						}
					}
				} else {
					// Pages 4 and 5 (levels 61-100): four columns 200 apart, rows 120 apart.
					if ((i + 1) % 4 == 0 && i > 0) {
						x = -300;
						y -= 120;
					} else {
						x += 200;
					}
				}
				// After the last box of a page, y returns to the top row so the next page's grid
				// starts at 200.
				if (i + 1 == 12 || i + 1 == 36 || i + 1 == 60 || i + 1 == 80) {
					y = 200;
				}

				// These index ranges match the thresholds used for the tutorials and the start
				// page, so level N lives on the page holding index N-1.
				if (i >= 80) {
					boxLevel [i].transform.parent = set5.transform;
				} else if (i >= 60) {
					boxLevel [i].transform.parent = set4.transform;
				} else if (i >= 36) {
					boxLevel [i].transform.parent = set3.transform;
				} else if (i >= 12) {
					boxLevel [i].transform.parent = set2.transform;
				} else if (i >= 0) {
					boxLevel [i].transform.parent = set1.transform;
				}
			}
			//===== insert first parent set from scratch
		}

		// From LastLevelPlay: above 80 hides next and 0-12 hides prev; in demo mode any value from
		// 0 to 36 hides both buttons. Values 37-80 change nothing here.
		if (SaveValue.Instance.LastLevelPlay > 80) {
			next.Hide (true);
		} else if (SaveValue.Instance.LastLevelPlay > 60) {
		} else if (SaveValue.Instance.LastLevelPlay > 36) {
		} else if (SaveValue.Instance.LastLevelPlay > 12) {
			if (SaveValue.Instance.IN_DEMO) {
				prev.Hide (true);
				next.Hide (true);
			}
		} else if (SaveValue.Instance.LastLevelPlay >= 0) {
			prev.Hide (true);

			if (SaveValue.Instance.IN_DEMO) {
				next.Hide (true);
			}
		}

		if (!SaveValue.Instance.IN_DEMO) {
			// Pages sit 1024 apart under parentSet, so shifting parentSet by -1024 per page brings
			// the wanted set to x 0; e.g. LastLevelPlay 40 gives -2048 (set3).
			set2.transform.position = new Vector3 (1024, 0, 900);
			set3.transform.position = new Vector3 (2048, 0, 900);
			set4.transform.position = new Vector3 (3072, 0, 900);
			set5.transform.position = new Vector3 (4096, 0, 900);
			set1.transform.parent = set2.transform.parent = set3.transform.parent = set4.transform.parent = set5.transform.parent = parentSet.transform;
			if (SaveValue.Instance.LastLevelPlay <= 12) {
				parentSet.transform.position = new Vector3 (0, 0, 0);
			} else if (SaveValue.Instance.LastLevelPlay <= 36) {
				parentSet.transform.position = new Vector3 (-1024, 0, 0);
			} else if (SaveValue.Instance.LastLevelPlay <= 60) {
				parentSet.transform.position = new Vector3 (-2048, 0, 0);
			} else if (SaveValue.Instance.LastLevelPlay <= 80) {
				parentSet.transform.position = new Vector3 (-3072, 0, 0);
			} else if (SaveValue.Instance.LastLevelPlay <= 100) {
				parentSet.transform.position = new Vector3 (-4096, 0, 0);
			}
		}


		if (this != null) {
			StartCoroutine (delayReady ());
		}
	}

	IEnumerator delayReady ()
	{
		// Waits until the frame has finished, then moves every created box from z 1000 to z 870.
		yield return new WaitForEndOfFrame ();
		for (int i = 0; i < maxBox; i++) {
			boxLevel [i].transform.position = new Vector3 (boxLevel [i].transform.position.x, boxLevel [i].transform.position.y, 870);
		}
	}

	/// <summary>
	/// Only the most recently closed tutorial is kept in idxTutor, so setTutorBack can bring back
	/// just that one.
	/// </summary>
	void closeTutor (IUIObject obj)
	{
		if (SaveValue.Instance.SOUND)
			GlobalInstance.Instance.KLIKBUTTON.Play ();
		for (int i = 0; i < btnClose.Length; i++) {
			if (btnClose [i] == obj) {
				btnClose [i].SetControlState (UIButton.CONTROL_STATE.NORMAL);
				btnClose [i].Hide (true);
				blurBG [i].Hide (true);
				tutorSplash [i].transform.position = new Vector3 (tutorSplash [i].transform.position.x, tutorSplash [i].transform.position.y, 1000);
				idxTutor = i;
				break;
			}
		}
	}

	/// <summary>
	/// Re-shows the last closed tutorial at z 800; setDelegate calls it only after a tween has
	/// changed the page.
	/// </summary>
	void setTutorBack ()
	{
		if (idxTutor != -1) {
			btnClose [idxTutor].Hide (false);
			blurBG [idxTutor].Hide (false);
			tutorSplash [idxTutor].transform.position = new Vector3 (tutorSplash [idxTutor].transform.position.x, tutorSplash [idxTutor].transform.position.y, 800);
		}
	}

	/// <summary>
	/// Ignores clicks while parentSet is away from its resting page, e.g. mid-drag or mid-tween.
	/// data is the 0-based box index, so LEVELSELECTED gets the 1-based level number.
	/// </summary>
	void changeLevel (IObjMaxi obj, int data)
	{
		if (Mathf.Round (lastParentPos.x) == Mathf.Round (parentSet.transform.position.x)) {
			print ("change to Level - " + (data + 1));
			blhKlik = false;
			StopAllCoroutines ();
			if (SaveValue.Instance.SOUND)
				GlobalInstance.Instance.KLIKBUTTON.Play ();
			CustomCursor.HideCursor (true);
			GlobalInstance.Instance.ChangeScene ("PushTheBox - Game");
			GlobalInstance.Instance.LEVELSELECTED = data + 1;
		}
	}

	void klikBack (IUIObject obj)
	{
		if (SaveValue.Instance.SOUND)
			GlobalInstance.Instance.KLIKBUTTON.Play ();
		// The handler is detached before the press animation plays so repeat clicks do nothing;
		// the scene change waits for delayBack when the animation completes.
		back.SetValueChangedDelegate (null);
		back.SetAnimCompleteDelegate (delayBack);
		back.playAnimCode (0);
	}

	void delayBack (SpriteBase spr)
	{
		CustomCursor.HideCursor (true);
		GlobalInstance.Instance.SCENEBEFORE = Application.loadedLevelName;
		GlobalInstance.Instance.ChangeScene ("Main - Screen");
	}

	/// <summary>
	/// prev moves the pages right, back toward set1; next moves them left.
	/// </summary>
	void klikPrev (IUIObject obj)
	{
		if (SaveValue.Instance.SOUND)
			GlobalInstance.Instance.KLIKBUTTON.Play ();
		prev.playAnimCode (0);
		MoveToRight ();
	}

	void klikNext (IUIObject obj)
	{
		if (SaveValue.Instance.SOUND)
			GlobalInstance.Instance.KLIKBUTTON.Play ();
		next.playAnimCode (0);
		MoveToLeft ();
	}

	/// <summary>
	/// Forces the left branch of changePage and detaches unlocked box handlers until setDelegate
	/// reattaches them; in demo mode box handlers stay attached.
	/// </summary>
	void MoveToLeft ()
	{
		moveLeft = true;
		changePage ();
		if (!SaveValue.Instance.IN_DEMO)
			for (int i = 0; i < maxBox; i++) {
				if (i < SaveValue.Instance.UnlockedLevel)
					boxLevel [i].RemoveValueChangedDelegateMaxi ();
			}
	}

	/// <summary>
	/// Mirror of MoveToLeft, forcing the right branch.
	/// </summary>
	void MoveToRight ()
	{
		moveRight = true;
		changePage ();
		if (!SaveValue.Instance.IN_DEMO)
			for (int i = 0; i < maxBox; i++) {
				if (i < SaveValue.Instance.UnlockedLevel)
					boxLevel [i].RemoveValueChangedDelegateMaxi ();
			}
	}

	/// <summary>
	/// The target page comes from the drag since the last rest: more than 150 units, any drag
	/// faster than 3000 units per second, or a forced move. E.g. lastParentPos.x = -1024 and
	/// parentSet at -1300: -276 &lt; -150, so the target is -2048 with duration 748 / 1500 ≈ 0.5 s.
	/// </summary>
	void changePage ()
	{
		if (blhKlik) {
			selisih = Mathf.Abs (Camera.mainCamera.ScreenToWorldPoint (Input.mousePosition).x - inputPos.x);
			speed = selisih / (Time.realtimeSinceStartup - lastTouchTime);
			sec = Mathf.Abs (parentSet.transform.position.x - lastParentPos.x) / 1000;
			if (parentSet.transform.position.x - lastParentPos.x < -150 || (speed > 3000 && parentSet.transform.position.x - lastParentPos.x < 0) || moveLeft) {
				// On the last page the spring returns to the resting position instead of going
				// further.
				if (Mathf.Abs (Mathf.Round (lastParentPos.x)) == largestSet * widthSet) {
					AnimatePosition.Do (parentSet.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (lastParentPos.x, 0, 0), EZAnimation.spring, sec, 0, null, setDelegate);
				} else {
					sec = Mathf.Abs (parentSet.transform.position.x - (lastParentPos.x - widthSet)) / 1500;
					AnimatePosition.Do (parentSet.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (lastParentPos.x - widthSet, 0, 0), EZAnimation.spring, sec, 0, null, setDelegate);
				}

				// Hides next when the target is the last page, e.g. moving from -3072 to -4096;
				// otherwise prev is shown again.
				if (Mathf.Abs (Mathf.Round (lastParentPos.x)) + widthSet == largestSet * widthSet) {
					next.Hide (true);
				} else
					prev.Hide (false);
			} else if (parentSet.transform.position.x - lastParentPos.x > 150 || (speed > 3000 && parentSet.transform.position.x - lastParentPos.x > 0) || moveRight) {
				// On the first page the spring returns to the resting position instead.
				if (Mathf.Abs (Mathf.Round (lastParentPos.x)) == smallestSet * widthSet) {
					AnimatePosition.Do (parentSet.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (lastParentPos.x, 0, 0), EZAnimation.spring, sec, 0, null, setDelegate);
				} else {
					sec = Mathf.Abs (parentSet.transform.position.x - (lastParentPos.x + widthSet)) / 1500;
					AnimatePosition.Do (parentSet.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (lastParentPos.x + widthSet, 0, 0), EZAnimation.spring, sec, 0, null, setDelegate);
				}

				if (Mathf.Abs (Mathf.Round (lastParentPos.x)) - widthSet == smallestSet * widthSet) {
					prev.Hide (true);
				} else
					next.Hide (false);
			} else {
				// Short, slow drags spring back over drag distance / 1000 seconds; a tap without
				// any drag gives 0 and sets notMoving.
				AnimatePosition.Do (parentSet.gameObject, EZAnimation.ANIM_MODE.To, new Vector3 (lastParentPos.x, 0, 0), EZAnimation.elasticOut, sec, 0, null, setDelegate);
			}
			if (sec == 0) {
				notMoving = true;
			} else {
				notMoving = false;
			}
			// Input stays locked until setDelegate runs at the end of the tween; this guard also
			// makes a release and a prev/next click in the same gesture start only one tween.
			blhKlik = false;
			prev.RemoveValueChangedDelegate (klikPrev);
			next.RemoveValueChangedDelegate (klikNext);
			first = true;
		}
	}

	void setDelegate (EZAnimation anim)
	{
		// Tween completion: restores the last tutorial if the page changed, stores the new resting
		// position, reattaches prev/next and unlocked box handlers and reopens input. The null
		// check skips this if the component was destroyed first.
		if (this != null) {
			//===== tutorial logo
			if (!notMoving) {
				if (Mathf.Round (lastParentPos.x) != Mathf.Round (parentSet.transform.position.x)) {
					setTutorBack ();
				}
			}
			//===== tutorial logo
			lastParentPos = parentSet.transform.position;
			prev.SetValueChangedDelegate (klikPrev);
			next.SetValueChangedDelegate (klikNext);
			if (!SaveValue.Instance.IN_DEMO)
				for (int i = 0; i < maxBox; i++) {
					if (i < SaveValue.Instance.UnlockedLevel)
						boxLevel [i].SetValueChangedDelegateMaxi (changeLevel, i);
				}
			first = true;
			blhKlik = true;
			moveLeft = false;
			moveRight = false;
		}
	}
}
