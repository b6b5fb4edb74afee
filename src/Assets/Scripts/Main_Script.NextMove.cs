/*
 * Resolves the swine's arrival on a grid cell and decides whether it keeps moving. nextMove first
 * trims the drawn path line and idles wolves not marked discovered. While an arrow key is held, it
 * appends one more tile to jalur. If dead is set it plays the failure sequence. Otherwise it
 * applies the effect of cell (di, dj), chosen by getType, and runs escalators, fans and the laser
 * lever. Last it follows jalur from index idx via ikutJalur, handles the door lever or door, or
 * halts the swine and sets blhKlik so input and the quietSwine timer resume.
 */
using System;
using UnityEngine;

public partial class Main_Script : MonoBehaviour
{
    // the board's row count (l) and column count (p), as nextMove reads them
    private int panjang
    {
        // Row bounds below use panjang - 1 as the last valid row index. With l = 8 the rows are 0
        // to 7, so a down move from row 6 to row 7 is allowed and one from row 7 is not.
        get { return this.l; }
    }

    private int lebar
    {
        // Column bounds use lebar - 1 the same way. With p = 10, a right move is allowed while
        // koorSwineX + 1 <= 9, that is from column 8 or less.
        get { return this.p; }
    }

    /// <summary>
    /// Does nothing while stopcek or blhKlik is set or once this component is destroyed. Otherwise
    /// it runs its stages in a fixed order, and later stages read fields (jalur, idx, getType,
    /// mapObj) that earlier stages may have just changed, so reordering the stages changes the
    /// result.
    /// </summary>
    private void nextMove(EZAnimation anim)
    {
        // The bare this operand uses Unity's object-to-bool conversion, which is false for a
        // destroyed component, so a late call does not touch torn-down state. The halt branches
        // near the end set blhKlik to true, so a further call after the swine has stopped returns
        // here at once.
        if (!this.stopcek && !this.blhKlik && this)
        {
            // One path segment is used up per call: the oldest entry in myLine is destroyed and
            // removed, so the rest shift down by one. The test on myLine[0] skips the destroy when
            // Unity already reports that object as destroyed.
            if (this.myLine.Count > 0 && this.myLine[0])
            {
                UnityEngine.Object.Destroy(this.myLine[0].gameObject);
                this.myLine.RemoveAt(0);
            }
            // Resets each wolf that is idle. The wolf must exist, not be in balikPos, not be in
            // blhPatroli and not be playing an animation, so a wolf mid-animation is not
            // interrupted on every step.
            for (int i = 0; i < this.wolfInGame.Count; i++)
            {
                if (this.wolfInGame[i] && !this.wolfInGame[i].GetComponent<wolf_script>().balikPos && !this.wolfInGame[i].GetComponent<wolf_script>().blhPatroli && !this.wolfInGame[i].IsAnimating())
                {
                    // Only wolves whose discovered flag is false are reset; discovered ones keep
                    // their current animation and delegate.
                    if (!this.wolfInGame[i].GetComponent<wolf_script>().discovered)
                    {
                        // failChase is installed as the completion delegate before "diam" starts,
                        // so it runs when that animation finishes rather than at once.
                        this.wolfInGame[i].SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(this.wolfInGame[i].GetComponent<wolf_script>().failChase));
                        this.wolfInGame[i].playAnimCode("diam");
                    }
                }
            }
            // While the arrow key is still held, one more cell is appended to jalur in the
            // direction of arrow, so holding a key keeps extending the route one tile per step.
            // Nothing is appended if jalur is already empty, caughtUp is set or isZooming is set,
            // which lets the route run out so the halt logic below stops the swine.
            if (this.keyPress && this.jalur.Count > 0 && !this.caughtUp && !this.isZooming)
            {
                if (this.arrow == "up")
                {
                    // Up is allowed when a row exists above (koorSwineY - 1 >= 0). It is also
                    // allowed when the swine stands on the door cell with arahkePintu "atas", or
                    // on the lever cell with arahDoorLever "bawah". Those two cases skip the
                    // bounds test, so from row 0 up adds a target only through them.
                    if (this.koorSwineY - 1 >= 0 || (this.koorSwineY == this.koorPintuY && this.koorSwineX == this.koorPintuX && this.arahkePintu == "atas") || (this.koorSwineY == this.doorLeverY && this.koorSwineX == this.doorLeverX && this.arahDoorLever == "bawah"))
                    {
                        // The door is tested before the lever, so if both match the door wins.
                        // jalur then holds the door or doorLever object itself, and the end of
                        // nextMove compares jalur[idx] against those objects to choose the door
                        // and lever handling.
                        if (this.koorSwineY == this.koorPintuY && this.koorSwineX == this.koorPintuX && this.arahkePintu == "atas")
                        {
                            this.jalur.Add(this.door);
                        }
                        else if (this.koorSwineY == this.doorLeverY && this.koorSwineX == this.doorLeverX && this.arahDoorLever == "bawah")
                        {
                            this.jalur.Add(this.doorLever);
                        }
                        else
                        {
                            // emptyObj is indexed [row, column], so the cell above is row index -
                            // 1 in the same column.
                            this.jalur.Add(this.emptyObj[this.koorSwineY - 1, this.koorSwineX]);
                        }
                    }
                }
                else if (this.arrow == "down")
                {
                    // Mirror of the up case with the row index growing. The bound koorSwineY + 1
                    // <= panjang - 1 keeps the new row inside the grid; here the door must face
                    // "bawah" and the lever "atas".
                    if (this.koorSwineY + 1 <= this.panjang - 1 || (this.koorSwineY == this.koorPintuY && this.koorSwineX == this.koorPintuX && this.arahkePintu == "bawah") || (this.koorSwineY == this.doorLeverY && this.koorSwineX == this.doorLeverX && this.arahDoorLever == "atas"))
                    {
                        if (this.koorSwineY == this.koorPintuY && this.koorSwineX == this.koorPintuX && this.arahkePintu == "bawah")
                        {
                            this.jalur.Add(this.door);
                        }
                        else if (this.koorSwineY == this.doorLeverY && this.koorSwineX == this.doorLeverX && this.arahDoorLever == "atas")
                        {
                            this.jalur.Add(this.doorLever);
                        }
                        else
                        {
                            this.jalur.Add(this.emptyObj[this.koorSwineY + 1, this.koorSwineX]);
                        }
                    }
                }
                else if (this.arrow == "left")
                {
                    // Left lowers the column index. The door must face "kiri" and the lever
                    // "kanan"; at column 0 only those two special cells can add a target.
                    if (this.koorSwineX - 1 >= 0 || (this.koorSwineY == this.koorPintuY && this.koorSwineX == this.koorPintuX && this.arahkePintu == "kiri") || (this.koorSwineY == this.doorLeverY && this.koorSwineX == this.doorLeverX && this.arahDoorLever == "kanan"))
                    {
                        if (this.koorSwineY == this.koorPintuY && this.koorSwineX == this.koorPintuX && this.arahkePintu == "kiri")
                        {
                            this.jalur.Add(this.door);
                        }
                        else if (this.koorSwineY == this.doorLeverY && this.koorSwineX == this.doorLeverX && this.arahDoorLever == "kanan")
                        {
                            this.jalur.Add(this.doorLever);
                        }
                        else
                        {
                            this.jalur.Add(this.emptyObj[this.koorSwineY, this.koorSwineX - 1]);
                        }
                    }
                }
                else if (this.arrow == "right" && (this.koorSwineX + 1 <= this.lebar - 1 || (this.koorSwineY == this.koorPintuY && this.koorSwineX == this.koorPintuX && this.arahkePintu == "kanan") || (this.koorSwineY == this.doorLeverY && this.koorSwineX == this.doorLeverX && this.arahDoorLever == "kiri")))
                {
                    // The right case folds its bounds and special-cell test into the else-if
                    // above, so an out-of-range right press appends nothing. Inside, the door
                    // ("kanan") again takes precedence over the lever ("kiri").
                    if (this.koorSwineY == this.koorPintuY && this.koorSwineX == this.koorPintuX && this.arahkePintu == "kanan")
                    {
                        this.jalur.Add(this.door);
                    }
                    else if (this.koorSwineY == this.doorLeverY && this.koorSwineX == this.doorLeverX && this.arahDoorLever == "kiri")
                    {
                        this.jalur.Add(this.doorLever);
                    }
                    else
                    {
                        this.jalur.Add(this.emptyObj[this.koorSwineY, this.koorSwineX + 1]);
                    }
                }
            }
            // dead takes over the whole call. It is cleared at once, so the failure sequence
            // starts only once, and none of the cell effects, lever toggle or path continuation
            // below run on this call.
            if (this.dead)
            {
                this.dead = false;
                // When push is set and the cell is code 10, the object in that cell becomes
                // getBox. It is moved under the "allObstacle" object, found by name, which takes
                // it out of the swine's hierarchy where the escalator code below may have parented
                // it.
                if (this.push && this.getType == 10 && this.mapObj[this.di, this.dj])
                {
                    this.getBox = this.mapObj[this.di, this.dj];
                    this.mapObj[this.di, this.dj].transform.parent = null;
                    this.mapObj[this.di, this.dj].transform.parent = GameObject.Find("allObstacle").transform;
                }
                // levelFailed is registered before "gagal" plays, so it fires when that animation
                // completes.
                this.swine.SetAnimCompleteDelegate(new SpriteBase.AnimCompleteDelegate(this.levelFailed));
                this.swine.playAnimCode("gagal");
                // The UI camera is placed at (-3000, 0, 0) outright, not offset from its current
                // position.
                this.UIcam.transform.position = new Vector3(-3000f, 0f, 0f);
                this.SC.playTeriak();
                // getType holds the code of the cell being resolved. Codes 5 and 10 add their own
                // failure visuals; other codes get only the shared animation, camera move and
                // playTeriak.
                if (this.getType == 5)
                {
                    this.SC.playJebakan();
                    // For code 5 the cell object shows frame 1 and its rotation is zeroed. It is
                    // also lowered 12 units in y with z forced to 750, a fixed depth regardless of
                    // its previous z.
                    this.mapObj[this.di, this.dj].GetComponent<UIButtonMaxi>().gotoAndStop(1);
                    this.mapObj[this.di, this.dj].transform.eulerAngles = new Vector3(0f, 0f, 0f);
                    this.mapObj[this.di, this.dj].transform.position = new Vector3(this.mapObj[this.di, this.dj].transform.position.x, this.mapObj[this.di, this.dj].transform.position.y - 12f, 750f);
                }
                else if (this.getType == 10)
                {
                    // Unity's GetComponentsInChildren also searches the swine's own object, so
                    // index 1 is the second match in hierarchy order. This needs at least two
                    // UIButtonMaxi components under the swine, or the index throws.
                    UIButtonMaxi[] childButtons = this.swine.GetComponentsInChildren<UIButtonMaxi>();
                    childButtons[1].Hide(true);
                    this.SC.playJatuh();
                    // The fade to alpha 0 and the scale to half size share the same 0.8 s duration
                    // and 0.5 s delay, so the swine shrinks and fades together. scaleSwine keeps
                    // the handle of the scale animation.
                    FadeSprite.Do(this.swine, EZAnimation.ANIM_MODE.To_Start_Value, new Color(1f, 1f, 1f, 0f), new EZAnimation.Interpolator(EZAnimation.linear), 0.8f, 0.5f, null, null);
                    this.scaleSwine = AnimateScale.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(0.5f, 0.5f, 1f), new EZAnimation.Interpolator(EZAnimation.linear), 0.8f, 0.5f, null, null);
                }
            }
            else
            {
                // Cell effects apply only while jalur has entries; with an empty jalur the code
                // goes straight to the laser lever check and the halt logic.
                if (this.jalur.Count >= 1)
                {
                    // Code 8 reacts only when blhGerak is set. Its object shows frame 1, the
                    // achievement IDAch[20] is checked and cekArahSwine is cleared.
                    if (this.getType == 8 && this.blhGerak)
                    {
                        this.mapObj[this.di, this.dj].GetComponent<UIButtonMaxi>().gotoAndStop(1);
                        SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[20]);
                        this.cekArahSwine = string.Empty;
                    }
                    // Code 11 is used up: blhDorong is set, its object is hidden and its mapObj
                    // slot nulled, so later lookups at (di, dj) in this call find no object.
                    if (this.getType == 11)
                    {
                        this.blhDorong = true;
                        this.mapObj[this.di, this.dj].GetComponent<UIButtonMaxi>().Hide(true);
                        this.mapObj[this.di, this.dj] = null;
                    }
                    else if (this.getType == 12 || this.getType == 13 || this.getType == 14)
                    {
                        // Codes 12 to 14 share this block, but only 12 and 13 act inside it. Code
                        // 14 does nothing here and is only excluded from the fan pass later.
                        if (this.getType == 12)
                        {
                            // Code 12 launches a two-cell jump. Input is cut off (blhKlik false),
                            // the idle timer cancelled, the facing strings cleared and the whole
                            // drawn path and jalur discarded, so the jump replaces any route the
                            // player had.
                            this.blhKlik = false;
                            base.CancelInvoke("quietSwine");
                            this.arahSwine = (this.cekArahSwine = string.Empty);
                            for (int j = 0; j < this.myLine.Count; j++)
                            {
                                if (this.myLine[j])
                                {
                                    UnityEngine.Object.Destroy(this.myLine[j].gameObject);
                                }
                            }
                            this.myLine.Clear();
                            this.jalur.Clear();
                            // The jump direction comes from the extraItems_script on the cell
                            // object, not from the way the swine arrived. A string other than the
                            // four tested leaves every branch below untaken.
                            string arahExtraItem = this.mapObj[this.di, this.dj].gameObject.GetComponent<extraItems_script>().arahExtraItem;
                            if (arahExtraItem == "atas")
                            {
                                // The landing cell is two rows up. For example, di = 3 lands on
                                // row 1, while di = 1 would need row -1, fails this bound and
                                // leaves the swine standing.
                                if (this.di - 2 >= 0)
                                {
                                    // Landing is allowed only on codes 0, 4, 5, 6, 10, 11, 12, 13
                                    // or 14; any other code at the landing cell cancels the jump.
                                    if (this.map[this.di - 2, this.dj] == 0 || this.map[this.di - 2, this.dj] == 4 || this.map[this.di - 2, this.dj] == 5 || this.map[this.di - 2, this.dj] == 6 || this.map[this.di - 2, this.dj] == 10 || this.map[this.di - 2, this.dj] == 11 || this.map[this.di - 2, this.dj] == 12 || this.map[this.di - 2, this.dj] == 13 || this.map[this.di - 2, this.dj] == 14)
                                    {
                                        // Only codes 0 and 11 are overwritten with 20 and linked
                                        // to the swine in mapObj. The other allowed codes keep
                                        // their value and object.
                                        if (this.map[this.di - 2, this.dj] == 0 || this.map[this.di - 2, this.dj] == 11)
                                        {
                                            this.map[this.di - 2, this.dj] = 20;
                                            this.mapObj[this.di - 2, this.dj] = this.swine.gameObject;
                                        }
                                        // Facing is fixed per direction: 180 degrees for "atas", 0
                                        // for "bawah", 270 for "kiri" and 90 for "kanan".
                                        this.swine.transform.eulerAngles = new Vector3(0f, 0f, 180f);
                                        // Scale grows to 1.28 over 0.2 s after a 0.1 s delay, then
                                        // setNormalScale runs.
                                        this.scaleSwine = AnimateScale.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(1.28f, 1.28f, 1f), new EZAnimation.Interpolator(EZAnimation.linear), 0.2f, 0.1f, null, new EZAnimation.CompletionDelegate(this.setNormalScale));
                                        // The move to the landing tile's x and y takes 0.7 s after
                                        // the same 0.1 s delay, keeps the swine's own z, and calls
                                        // jumpOver when it completes.
                                        this.animSwine = AnimatePosition.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(this.emptyObj[this.di - 2, this.dj].transform.position.x, this.emptyObj[this.di - 2, this.dj].transform.position.y, this.swine.transform.position.z), new EZAnimation.Interpolator(EZAnimation.linear), 0.7f, 0.1f, null, new EZAnimation.CompletionDelegate(this.jumpOver));
                                        // Frame 7 is held during the flight. The path-exhausted
                                        // branch at the end skips its StopAnim and frame 0 reset
                                        // for code 12, so this frame stays set after this call.
                                        this.swine.gotoAndStop(7);
                                        // The object at (di, dj) plays "anim1" while playPer
                                        // plays.
                                        this.mapObj[this.di, this.dj].GetComponent<UIButtonMaxi>().playAnimCode("anim1");
                                        this.SC.playPer();
                                    }
                                    else
                                    {
                                        // Blocked jump: the swine shows frame 0, input is
                                        // re-enabled and quietSwine is scheduled to repeat, first
                                        // after 5 s and then every 7 s.
                                        this.swine.gotoAndStop(0);
                                        this.blhKlik = true;
                                        base.InvokeRepeating("quietSwine", 5f, 7f);
                                    }
                                }
                                else
                                {
                                    // Same blocked outcome when the landing row would be above row
                                    // 0.
                                    this.swine.gotoAndStop(0);
                                    this.blhKlik = true;
                                    base.InvokeRepeating("quietSwine", 5f, 7f);
                                }
                            }
                            else if (arahExtraItem == "bawah")
                            {
                                // Downward jump needs landing row di + 2 <= panjang - 1; with 8
                                // rows, di may be at most 5.
                                if (this.di + 2 <= this.panjang - 1)
                                {
                                    // Same landing codes and bookkeeping as the upward case; only
                                    // the target row and the 0-degree facing differ.
                                    if (this.map[this.di + 2, this.dj] == 0 || this.map[this.di + 2, this.dj] == 4 || this.map[this.di + 2, this.dj] == 5 || this.map[this.di + 2, this.dj] == 6 || this.map[this.di + 2, this.dj] == 10 || this.map[this.di + 2, this.dj] == 11 || this.map[this.di + 2, this.dj] == 12 || this.map[this.di + 2, this.dj] == 13 || this.map[this.di + 2, this.dj] == 14)
                                    {
                                        if (this.map[this.di + 2, this.dj] == 0 || this.map[this.di + 2, this.dj] == 11)
                                        {
                                            this.map[this.di + 2, this.dj] = 20;
                                            this.mapObj[this.di + 2, this.dj] = this.swine.gameObject;
                                        }
                                        this.swine.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                                        this.scaleSwine = AnimateScale.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(1.28f, 1.28f, 1f), new EZAnimation.Interpolator(EZAnimation.linear), 0.2f, 0.1f, null, new EZAnimation.CompletionDelegate(this.setNormalScale));
                                        this.animSwine = AnimatePosition.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(this.emptyObj[this.di + 2, this.dj].transform.position.x, this.emptyObj[this.di + 2, this.dj].transform.position.y, this.swine.transform.position.z), new EZAnimation.Interpolator(EZAnimation.linear), 0.7f, 0.1f, null, new EZAnimation.CompletionDelegate(this.jumpOver));
                                        this.swine.gotoAndStop(7);
                                        this.mapObj[this.di, this.dj].GetComponent<UIButtonMaxi>().playAnimCode("anim1");
                                        this.SC.playPer();
                                    }
                                    else
                                    {
                                        this.swine.gotoAndStop(0);
                                        this.blhKlik = true;
                                        base.InvokeRepeating("quietSwine", 5f, 7f);
                                    }
                                }
                                else
                                {
                                    this.swine.gotoAndStop(0);
                                    this.blhKlik = true;
                                    base.InvokeRepeating("quietSwine", 5f, 7f);
                                }
                            }
                            else if (arahExtraItem == "kiri")
                            {
                                // Left jump needs dj - 2 >= 0, so from column 1 it fails and from
                                // column 2 it lands on column 0.
                                if (this.dj - 2 >= 0)
                                {
                                    if (this.map[this.di, this.dj - 2] == 0 || this.map[this.di, this.dj - 2] == 4 || this.map[this.di, this.dj - 2] == 5 || this.map[this.di, this.dj - 2] == 6 || this.map[this.di, this.dj - 2] == 10 || this.map[this.di, this.dj - 2] == 11 || this.map[this.di, this.dj - 2] == 12 || this.map[this.di, this.dj - 2] == 13 || this.map[this.di, this.dj - 2] == 14)
                                    {
                                        if (this.map[this.di, this.dj - 2] == 0 || this.map[this.di, this.dj - 2] == 11)
                                        {
                                            this.map[this.di, this.dj - 2] = 20;
                                            this.mapObj[this.di, this.dj - 2] = this.swine.gameObject;
                                        }
                                        this.swine.transform.eulerAngles = new Vector3(0f, 0f, 270f);
                                        this.scaleSwine = AnimateScale.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(1.28f, 1.28f, 1f), new EZAnimation.Interpolator(EZAnimation.linear), 0.2f, 0.1f, null, new EZAnimation.CompletionDelegate(this.setNormalScale));
                                        this.animSwine = AnimatePosition.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(this.emptyObj[this.di, this.dj - 2].transform.position.x, this.emptyObj[this.di, this.dj - 2].transform.position.y, this.swine.transform.position.z), new EZAnimation.Interpolator(EZAnimation.linear), 0.7f, 0.1f, null, new EZAnimation.CompletionDelegate(this.jumpOver));
                                        this.swine.gotoAndStop(7);
                                        this.mapObj[this.di, this.dj].GetComponent<UIButtonMaxi>().playAnimCode("anim1");
                                        this.SC.playPer();
                                    }
                                    else
                                    {
                                        this.swine.gotoAndStop(0);
                                        this.blhKlik = true;
                                        base.InvokeRepeating("quietSwine", 5f, 7f);
                                    }
                                }
                                else
                                {
                                    this.swine.gotoAndStop(0);
                                    this.blhKlik = true;
                                    base.InvokeRepeating("quietSwine", 5f, 7f);
                                }
                            }
                            else if (arahExtraItem == "kanan")
                            {
                                // Right jump needs dj + 2 <= lebar - 1; with 10 columns, dj may be
                                // at most 7.
                                if (this.dj + 2 <= this.lebar - 1)
                                {
                                    if (this.map[this.di, this.dj + 2] == 0 || this.map[this.di, this.dj + 2] == 4 || this.map[this.di, this.dj + 2] == 5 || this.map[this.di, this.dj + 2] == 6 || this.map[this.di, this.dj + 2] == 10 || this.map[this.di, this.dj + 2] == 11 || this.map[this.di, this.dj + 2] == 12 || this.map[this.di, this.dj + 2] == 13 || this.map[this.di, this.dj + 2] == 14)
                                    {
                                        if (this.map[this.di, this.dj + 2] == 0 || this.map[this.di, this.dj + 2] == 11)
                                        {
                                            this.map[this.di, this.dj + 2] = 20;
                                            this.mapObj[this.di, this.dj + 2] = this.swine.gameObject;
                                        }
                                        this.swine.transform.eulerAngles = new Vector3(0f, 0f, 90f);
                                        this.scaleSwine = AnimateScale.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(1.28f, 1.28f, 1f), new EZAnimation.Interpolator(EZAnimation.linear), 0.2f, 0.1f, null, new EZAnimation.CompletionDelegate(this.setNormalScale));
                                        this.animSwine = AnimatePosition.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(this.emptyObj[this.di, this.dj + 2].transform.position.x, this.emptyObj[this.di, this.dj + 2].transform.position.y, this.swine.transform.position.z), new EZAnimation.Interpolator(EZAnimation.linear), 0.7f, 0.1f, null, new EZAnimation.CompletionDelegate(this.jumpOver));
                                        this.swine.gotoAndStop(7);
                                        this.mapObj[this.di, this.dj].GetComponent<UIButtonMaxi>().playAnimCode("anim1");
                                        this.SC.playPer();
                                    }
                                    else
                                    {
                                        this.swine.gotoAndStop(0);
                                        this.blhKlik = true;
                                        base.InvokeRepeating("quietSwine", 5f, 7f);
                                    }
                                }
                                else
                                {
                                    this.swine.gotoAndStop(0);
                                    this.blhKlik = true;
                                    base.InvokeRepeating("quietSwine", 5f, 7f);
                                }
                            }
                            // After code 12 is handled, each wolf marked discovered gets
                            // saveNextMove, whichever outcome the jump had above.
                            if (this.wolfInGame.Count > 0)
                            {
                                for (int k = 0; k < this.wolfInGame.Count; k++)
                                {
                                    if (this.wolfInGame[k].gameObject.GetComponent<wolf_script>().discovered)
                                    {
                                        this.wolfInGame[k].gameObject.GetComponent<wolf_script>().saveNextMove();
                                    }
                                }
                            }
                        }
                        else if (this.getType == 13 && !this.blhKlik)
                        {
                            // Code 13 is a portal and acts only while blhKlik is false. Like the
                            // jump, it drops the idle timer, the drawn line and jalur before
                            // anything else.
                            base.CancelInvoke("quietSwine");
                            for (int l = 0; l < this.myLine.Count; l++)
                            {
                                if (this.myLine[l])
                                {
                                    UnityEngine.Object.Destroy(this.myLine[l].gameObject);
                                }
                            }
                            this.myLine.Clear();
                            this.jalur.Clear();
                            // portalInGame is searched for the object in the current cell, and its
                            // index goes to saveIdxPortal even when no teleport follows.
                            for (int m = 0; m < this.portalInGame.Count; m++)
                            {
                                if (this.mapObj[this.di, this.dj] == this.portalInGame[m].gameObject)
                                {
                                    this.saveIdxPortal = m;
                                    // The test skips only the last portal when the count is odd.
                                    // With 3 portals, m = 2 is last and the count is odd, so
                                    // nothing starts, while m = 1 teleports. With 4 portals, m = 3
                                    // teleports too.
                                    if ((m == this.portalInGame.Count - 1 && this.portalInGame.Count % 2 != 1) || m != this.portalInGame.Count - 1)
                                    {
                                        // The swine turns half a turn from its current z angle and
                                        // shrinks to zero over 0.7 s. pingPong is turned off so
                                        // the rotation does not play back, and gotoNextPortal1
                                        // runs when the shrink completes (0.2 s delay against 0.1
                                        // s for the turn).
                                        this.rotateSwine = AnimateRotation.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(0f, 0f, this.swine.transform.eulerAngles.z - 180f), new EZAnimation.Interpolator(EZAnimation.linear), 0.7f, 0.1f, null, null);
                                        this.rotateSwine.pingPong = false;
                                        this.scaleSwine = AnimateScale.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(0f, 0f, 1f), new EZAnimation.Interpolator(EZAnimation.linear), 0.7f, 0.2f, null, new EZAnimation.CompletionDelegate(this.gotoNextPortal1));
                                        this.SC.playTeleport1();
                                    }
                                    // The search ends at the first matching portal, whether or not
                                    // a teleport started.
                                    break;
                                }
                            }
                        }
                    }
                    // push decides how the cell's mapObj reference is settled after the step.
                    if (this.push)
                    {
                        // For codes 1 and 2, the object in saveObj gets endBox on its box_script;
                        // saveObj must carry that component.
                        if (this.getType == 1 || this.getType == 2)
                        {
                            box_script boxScript = this.saveObj.GetComponent<box_script>();
                            boxScript.endBox();
                        }
                        // getBox is moved back under "allObstacle", out of the swine's hierarchy
                        // if the escalator code had parented it there. If getBox still occupies
                        // (di, dj) in mapObj, that slot is handed to the swine.
                        if (this.getBox)
                        {
                            this.getBox.transform.parent = null;
                            this.getBox.transform.parent = GameObject.Find("allObstacle").transform;
                            if (this.mapObj[this.di, this.dj] == this.getBox)
                            {
                                this.mapObj[this.di, this.dj] = this.swine.gameObject;
                            }
                        }
                    }
                    else
                    {
                        // Without push, a cell coded 20 is linked to the swine object so that
                        // mapObj agrees with map.
                        if (this.map[this.di, this.dj] == 20)
                        {
                            this.mapObj[this.di, this.dj] = this.swine.gameObject;
                        }
                        // Code 3 clears getBox, so the escalator pass below takes its no-box
                        // branch.
                        if (this.getType == 3)
                        {
                            this.getBox = null;
                        }
                    }
                    // onEscalator is shared by the two searches below that test whether the other
                    // of swine and box also stands on an escalator. Each search breaks the n loop
                    // when it runs.
                    bool onEscalator = false;
                    // Escalators are matched to the swine and the box by rounded world x and y,
                    // not by grid index, so positions must round to the same values as the
                    // escalator's.
                    for (int n = 0; n < this.escalatorInGame.Count; n++)
                    {
                        // With a box present, escalator n is first tried under the swine, then
                        // under the box; if neither matches, the chained-box pass runs. Each of
                        // these paths can end the n loop.
                        if (this.getBox)
                        {
                            if (Mathf.Round(this.escalatorInGame[n].transform.position.x) == Mathf.Round(this.swine.transform.position.x))
                            {
                                // Swine case: acts only when escalator n is under the swine and
                                // idx has reached the end of jalur, so an escalator does not carry
                                // the swine mid-route.
                                if (Mathf.Round(this.escalatorInGame[n].transform.position.y) == Mathf.Round(this.swine.transform.position.y) && this.idx >= this.jalur.Count)
                                {
                                    for (int boxEsc = 0; boxEsc < this.escalatorInGame.Count; boxEsc++)
                                    {
                                        if (Mathf.Round(this.escalatorInGame[boxEsc].transform.position.x) == Mathf.Round(this.getBox.transform.position.x))
                                        {
                                            if (Mathf.Round(this.escalatorInGame[boxEsc].transform.position.y) == Mathf.Round(this.getBox.transform.position.y))
                                            {
                                                onEscalator = true;
                                                break;
                                            }
                                        }
                                    }
                                    // If the box also sits on an escalator and its myType is not
                                    // 3, it is parented to the swine so the same callMoveObj
                                    // carries it along.
                                    if (onEscalator && this.getBox.GetComponent<box_script>().myType != 3)
                                    {
                                        this.getBox.transform.parent = this.swine.transform;
                                    }
                                    if (this.idx >= this.jalur.Count)
                                    {
                                        // callMoveObj moves the swine from its grid coordinates in
                                        // the arahExtraItem direction of escalator n.
                                        this.callMoveObj(this.swine, this.koorSwineY, this.koorSwineX, this.escalatorInGame[n].gameObject.GetComponent<extraItems_script>().arahExtraItem);
                                    }
                                    break;
                                }
                            }
                            // Box case: escalator n is under the box, and either the route is
                            // finished or the next route cell is not the box's cell, found by
                            // checkMatrix on the box's y (row) and x (column). If the swine's next
                            // step is onto the box's cell, the box is not conveyed away here.
                            if (Mathf.Round(this.escalatorInGame[n].transform.position.x) == Mathf.Round(this.getBox.transform.position.x))
                            {
                                if (Mathf.Round(this.escalatorInGame[n].transform.position.y) == Mathf.Round(this.getBox.transform.position.y) && (this.idx >= this.jalur.Count || this.jalur[this.idx] != this.emptyObj[this.checkMatrix(this.getBox.transform.position.y, "y"), this.checkMatrix(this.getBox.transform.position.x, "x")]))
                                {
                                    for (int swineEsc = 0; swineEsc < this.escalatorInGame.Count; swineEsc++)
                                    {
                                        if (Mathf.Round(this.escalatorInGame[swineEsc].transform.position.x) == Mathf.Round(this.swine.transform.position.x))
                                        {
                                            if (Mathf.Round(this.escalatorInGame[swineEsc].transform.position.y) == Mathf.Round(this.swine.transform.position.y))
                                            {
                                                onEscalator = true;
                                                break;
                                            }
                                        }
                                    }
                                    // If the swine is on an escalator too, a finished route moves
                                    // the swine, carrying a non-type-3 box as a child, while an
                                    // unfinished route moves only the box. If the swine is not on
                                    // one, only a box whose myType is not 3 is moved.
                                    if (onEscalator)
                                    {
                                        if (this.idx >= this.jalur.Count)
                                        {
                                            if (this.getBox.GetComponent<box_script>().myType != 3)
                                            {
                                                this.getBox.transform.parent = this.swine.transform;
                                            }
                                            this.callMoveObj(this.swine, this.koorSwineY, this.koorSwineX, this.escalatorInGame[n].gameObject.GetComponent<extraItems_script>().arahExtraItem);
                                        }
                                        else if (this.jalur[this.idx] != this.emptyObj[Mathf.Abs((int)Mathf.Round(this.getBox.transform.position.y - this.yLatarNow) / ConstantScript.tileSize), Mathf.Abs((int)Mathf.Round(this.getBox.transform.position.x + this.xLatarNow) / ConstantScript.tileSize)])
                                        {
                                            // The box's cell is recomputed inline as row =
                                            // |round(y - yLatarNow) / tileSize| and column =
                                            // |round(x + xLatarNow) / tileSize| with integer
                                            // division. For example, a rounded y - yLatarNow of
                                            // -250 with a tileSize of 100 truncates to -2, and the
                                            // absolute value gives row 2.
                                            this.callMoveObj(this.getBox.GetComponent<UIButtonMaxi>(), Mathf.Abs((int)Mathf.Round(this.getBox.transform.position.y - this.yLatarNow) / ConstantScript.tileSize), Mathf.Abs((int)Mathf.Round(this.getBox.transform.position.x + this.xLatarNow) / ConstantScript.tileSize), this.escalatorInGame[n].gameObject.GetComponent<extraItems_script>().arahExtraItem);
                                        }
                                    }
                                    else if (this.getBox.GetComponent<box_script>().myType != 3)
                                    {
                                        if (this.idx >= this.jalur.Count)
                                        {
                                            this.callMoveObj(this.getBox.GetComponent<UIButtonMaxi>(), Mathf.Abs((int)Mathf.Round(this.getBox.transform.position.y - this.yLatarNow) / ConstantScript.tileSize), Mathf.Abs((int)Mathf.Round(this.getBox.transform.position.x + this.xLatarNow) / ConstantScript.tileSize), this.escalatorInGame[n].gameObject.GetComponent<extraItems_script>().arahExtraItem);
                                        }
                                        else if (this.jalur[this.idx] != this.emptyObj[Mathf.Abs((int)Mathf.Round(this.getBox.transform.position.y - this.yLatarNow) / ConstantScript.tileSize), Mathf.Abs((int)Mathf.Round(this.getBox.transform.position.x + this.xLatarNow) / ConstantScript.tileSize)])
                                        {
                                            this.callMoveObj(this.getBox.GetComponent<UIButtonMaxi>(), Mathf.Abs((int)Mathf.Round(this.getBox.transform.position.y - this.yLatarNow) / ConstantScript.tileSize), Mathf.Abs((int)Mathf.Round(this.getBox.transform.position.x + this.xLatarNow) / ConstantScript.tileSize), this.escalatorInGame[n].gameObject.GetComponent<extraItems_script>().arahExtraItem);
                                        }
                                    }
                                    break;
                                }
                            }
                            // Chained-box pass, reached when escalator n is under neither the
                            // swine nor the box. noBoxMoved turns false once a conveyed box is
                            // started, and that ends the n loop after this pass.
                            bool noBoxMoved = true;
                            // A box whose myType is 3 skips this pass entirely.
                            if (this.getBox.GetComponent<box_script>().myType != 3)
                            {
                                for (int esc = 0; esc < this.escalatorInGame.Count; esc++)
                                {
                                    // Each escalator's cell is column = (int)(|x + xLatarNow| /
                                    // tileSize) and row = (int)(|y - yLatarNow| / tileSize). This
                                    // is float division then truncation, not the rounded integer
                                    // division above; with a tileSize of 100, |x + xLatarNow| =
                                    // 349 gives column 3.
                                    int boxCol = (int)(Mathf.Abs(this.escalatorInGame[esc].transform.position.x + this.xLatarNow) / ConstantScript.tileSize);
                                    int nextCol = boxCol;
                                    int boxRow = (int)(Mathf.Abs(this.escalatorInGame[esc].transform.position.y - this.yLatarNow) / ConstantScript.tileSize);
                                    int nextRow = boxRow;
                                    // Only escalators carrying an object of code 1, 2, 3, 7 or 9
                                    // are considered, and the object that is getBox itself is
                                    // skipped.
                                    if (this.map[boxRow, boxCol] == 1 || this.map[boxRow, boxCol] == 2 || this.map[boxRow, boxCol] == 3 || this.map[boxRow, boxCol] == 7 || this.map[boxRow, boxCol] == 9)
                                    {
                                        if (this.mapObj[boxRow, boxCol] != this.getBox)
                                        {
                                            // For "atas", a box on the last escalator in the list
                                            // moves at once. Otherwise later escalators are
                                            // scanned for one at the next cell in the chain, which
                                            // here is row + 1 in the same column.
                                            if (this.escalatorInGame[esc].gameObject.GetComponent<extraItems_script>().arahExtraItem == "atas")
                                            {
                                                if (esc == this.escalatorInGame.Count - 1)
                                                {
                                                    // movingBox starts only while animMoveItem is null,
                                                    // so a box already being moved is not restarted when
                                                    // this pass repeats.
                                                    if (this.mapObj[boxRow, boxCol].GetComponent<box_script>().animMoveItem == null)
                                                    {
                                                        this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "atas");
                                                    }
                                                    noBoxMoved = false;
                                                    break;
                                                }
                                                // Only escalators after esc in list order are
                                                // examined. A free next cell (not 1, 2, 3, 7 or 9)
                                                // moves the current box and sets ketemu; an occupied
                                                // one advances the chain and looks one cell further.
                                                // With boxes on rows 2 and 3 and row 4 free, the
                                                // row-3 box moves.
                                                nextRow++;
                                                for (int nextUp = esc + 1; nextUp < this.escalatorInGame.Count; nextUp++)
                                                {
                                                    if ((int)(Mathf.Abs(this.escalatorInGame[nextUp].transform.position.y - this.yLatarNow) / ConstantScript.tileSize) == nextRow)
                                                    {
                                                        if ((int)(Mathf.Abs(this.escalatorInGame[nextUp].transform.position.x + this.xLatarNow) / ConstantScript.tileSize) == nextCol)
                                                        {
                                                            if (this.map[nextRow, nextCol] != 1 && this.map[nextRow, nextCol] != 2 && this.map[nextRow, nextCol] != 3 && this.map[nextRow, nextCol] != 7 && this.map[nextRow, nextCol] != 9)
                                                            {
                                                                if (this.mapObj[boxRow, boxCol].GetComponent<box_script>().animMoveItem == null)
                                                                {
                                                                    this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "atas");
                                                                }
                                                                noBoxMoved = false;
                                                                this.ketemu = true;
                                                                break;
                                                            }
                                                            boxRow = nextRow;
                                                            nextRow++;
                                                            this.ketemu = false;
                                                            continue;
                                                        }
                                                    }
                                                    // Any later escalator not at (nextRow, nextCol)
                                                    // resets ketemu to false, so ketemu reflects only
                                                    // the last escalator examined.
                                                    this.ketemu = false;
                                                }
                                                // When the scan ends with ketemu false, the box at
                                                // the end of the chain (boxRow, boxCol) is moved
                                                // anyway. Either way the esc loop then stops.
                                                if (!this.ketemu)
                                                {
                                                    if (this.mapObj[boxRow, boxCol].GetComponent<box_script>().animMoveItem == null)
                                                    {
                                                        this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "atas");
                                                    }
                                                    noBoxMoved = false;
                                                }
                                                break;
                                            }
                                            // For "bawah" the box is started, but the esc loop
                                            // goes on and noBoxMoved stays true, so more
                                            // escalators can start boxes in the same pass.
                                            if (this.escalatorInGame[esc].gameObject.GetComponent<extraItems_script>().arahExtraItem == "bawah")
                                            {
                                                if (this.mapObj[boxRow, boxCol].GetComponent<box_script>().animMoveItem == null)
                                                {
                                                    this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "bawah");
                                                }
                                            }
                                            else
                                            {
                                                // The "kiri" chain follows the same steps as "atas"
                                                // but advances the column index by one per link.
                                                if (this.escalatorInGame[esc].gameObject.GetComponent<extraItems_script>().arahExtraItem == "kiri")
                                                {
                                                    if (esc == this.escalatorInGame.Count - 1)
                                                    {
                                                        if (this.mapObj[boxRow, boxCol].GetComponent<box_script>().animMoveItem == null)
                                                        {
                                                            this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "kiri");
                                                        }
                                                        noBoxMoved = false;
                                                        break;
                                                    }
                                                    nextCol++;
                                                    for (int nextLeft = esc + 1; nextLeft < this.escalatorInGame.Count; nextLeft++)
                                                    {
                                                        if ((int)(Mathf.Abs(this.escalatorInGame[nextLeft].transform.position.y - this.yLatarNow) / ConstantScript.tileSize) == nextRow)
                                                        {
                                                            if ((int)(Mathf.Abs(this.escalatorInGame[nextLeft].transform.position.x + this.xLatarNow) / ConstantScript.tileSize) == nextCol)
                                                            {
                                                                if (this.map[nextRow, nextCol] != 1 && this.map[nextRow, nextCol] != 2 && this.map[nextRow, nextCol] != 3 && this.map[nextRow, nextCol] != 7 && this.map[nextRow, nextCol] != 9)
                                                                {
                                                                    if (this.mapObj[boxRow, boxCol].GetComponent<box_script>().animMoveItem == null)
                                                                    {
                                                                        this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "kiri");
                                                                    }
                                                                    this.ketemu = true;
                                                                    break;
                                                                }
                                                                boxCol = nextCol;
                                                                nextCol++;
                                                                this.ketemu = false;
                                                                continue;
                                                            }
                                                        }
                                                        this.ketemu = false;
                                                    }
                                                    if (!this.ketemu)
                                                    {
                                                        if (this.mapObj[boxRow, boxCol].GetComponent<box_script>().animMoveItem == null)
                                                        {
                                                            this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "kiri");
                                                        }
                                                        noBoxMoved = false;
                                                    }
                                                    break;
                                                }
                                                // A "kanan" escalator moves its box with no chain
                                                // scan and ends the pass.
                                                if (this.escalatorInGame[esc].gameObject.GetComponent<extraItems_script>().arahExtraItem == "kanan")
                                                {
                                                    if (this.mapObj[boxRow, boxCol].GetComponent<box_script>().animMoveItem == null)
                                                    {
                                                        this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "kanan");
                                                    }
                                                    noBoxMoved = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // If no box was started, the n loop continues and this same pass
                                // repeats for the next escalator n.
                                if (!noBoxMoved)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Without a box: when escalator n is under the swine, the swine is
                            // conveyed once the route is finished or blhGerak is false. continue
                            // then moves on to the next n without running the pass below for this
                            // one.
                            if (Mathf.Round(this.escalatorInGame[n].transform.position.x) == Mathf.Round(this.swine.transform.position.x))
                            {
                                if (Mathf.Round(this.escalatorInGame[n].transform.position.y) == Mathf.Round(this.swine.transform.position.y))
                                {
                                    if (this.idx >= this.jalur.Count || !this.blhGerak)
                                    {
                                        this.callMoveObj(this.swine, this.koorSwineY, this.koorSwineX, this.escalatorInGame[n].gameObject.GetComponent<extraItems_script>().arahExtraItem);
                                    }
                                    continue;
                                }
                            }
                            // For every escalator n not under the swine, the full chained-box pass
                            // runs again over all escalators. The animMoveItem checks keep boxes
                            // already moving from being restarted by these repeats.
                            for (int esc = 0; esc < this.escalatorInGame.Count; esc++)
                            {
                                int boxCol = (int)(Mathf.Abs(this.escalatorInGame[esc].transform.position.x + this.xLatarNow) / ConstantScript.tileSize);
                                int nextCol = boxCol;
                                int boxRow = (int)(Mathf.Abs(this.escalatorInGame[esc].transform.position.y - this.yLatarNow) / ConstantScript.tileSize);
                                int nextRow = boxRow;
                                // This pass starts only from cells coded 1, 2, 7 or 9; code 3 is
                                // not a starting cell here but still blocks a chain link.
                                if (this.map[boxRow, boxCol] == 1 || this.map[boxRow, boxCol] == 2 || this.map[boxRow, boxCol] == 7 || this.map[boxRow, boxCol] == 9)
                                {
                                    if (this.escalatorInGame[esc].gameObject.GetComponent<extraItems_script>().arahExtraItem == "atas")
                                    {
                                        if (esc == this.escalatorInGame.Count - 1)
                                        {
                                            if (this.mapObj[boxRow, boxCol].GetComponent<box_script>().animMoveItem == null)
                                            {
                                                this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "atas");
                                            }
                                            break;
                                        }
                                        nextRow++;
                                        for (int nextUp = esc + 1; nextUp < this.escalatorInGame.Count; nextUp++)
                                        {
                                            if ((int)(Mathf.Abs(this.escalatorInGame[nextUp].transform.position.y - this.yLatarNow) / ConstantScript.tileSize) == nextRow)
                                            {
                                                if ((int)(Mathf.Abs(this.escalatorInGame[nextUp].transform.position.x + this.xLatarNow) / ConstantScript.tileSize) == nextCol)
                                                {
                                                    if (this.map[nextRow, nextCol] != 1 && this.map[nextRow, nextCol] != 2 && this.map[nextRow, nextCol] != 3 && this.map[nextRow, nextCol] != 7 && this.map[nextRow, nextCol] != 9)
                                                    {
                                                        if (this.mapObj[boxRow, boxCol].GetComponent<box_script>().animMoveItem == null)
                                                        {
                                                            this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "atas");
                                                        }
                                                        this.ketemu = true;
                                                        break;
                                                    }
                                                    boxRow = nextRow;
                                                    nextRow++;
                                                    this.ketemu = false;
                                                    continue;
                                                }
                                            }
                                            this.ketemu = false;
                                        }
                                        if (!this.ketemu && this.mapObj[boxRow, boxCol].GetComponent<box_script>().animMoveItem == null)
                                        {
                                            this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "atas");
                                        }
                                        break;
                                    }
                                    if (this.escalatorInGame[esc].gameObject.GetComponent<extraItems_script>().arahExtraItem == "bawah")
                                    {
                                        if (this.mapObj[boxRow, boxCol].GetComponent<box_script>().animMoveItem == null)
                                        {
                                            this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "bawah");
                                        }
                                    }
                                    else
                                    {
                                        if (this.escalatorInGame[esc].gameObject.GetComponent<extraItems_script>().arahExtraItem == "kiri")
                                        {
                                            if (esc == this.escalatorInGame.Count - 1)
                                            {
                                                if (this.mapObj[boxRow, boxCol].GetComponent<box_script>())
                                                {
                                                    this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "kiri");
                                                }
                                                break;
                                            }
                                            nextCol++;
                                            for (int nextLeft = esc + 1; nextLeft < this.escalatorInGame.Count; nextLeft++)
                                            {
                                                if ((int)(Mathf.Abs(this.escalatorInGame[nextLeft].transform.position.y - this.yLatarNow) / ConstantScript.tileSize) == nextRow)
                                                {
                                                    if ((int)(Mathf.Abs(this.escalatorInGame[nextLeft].transform.position.x + this.xLatarNow) / ConstantScript.tileSize) == nextCol)
                                                    {
                                                        if (this.map[nextRow, nextCol] != 1 && this.map[nextRow, nextCol] != 2 && this.map[nextRow, nextCol] != 3 && this.map[nextRow, nextCol] != 7 && this.map[nextRow, nextCol] != 9)
                                                        {
                                                            if (this.mapObj[boxRow, boxCol].GetComponent<box_script>().animMoveItem == null)
                                                            {
                                                                this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "kiri");
                                                            }
                                                            this.ketemu = true;
                                                            break;
                                                        }
                                                        boxCol = nextCol;
                                                        nextCol++;
                                                        this.ketemu = false;
                                                        continue;
                                                    }
                                                }
                                                this.ketemu = false;
                                            }
                                            if (!this.ketemu && this.mapObj[boxRow, boxCol].GetComponent<box_script>().animMoveItem == null)
                                            {
                                                this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "kiri");
                                            }
                                            break;
                                        }
                                        if (this.escalatorInGame[esc].gameObject.GetComponent<extraItems_script>().arahExtraItem == "kanan")
                                        {
                                            if (this.mapObj[boxRow, boxCol].GetComponent<box_script>().animMoveItem == null)
                                            {
                                                this.mapObj[boxRow, boxCol].GetComponent<box_script>().movingBox(this.mapObj[boxRow, boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol, "kanan");
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Fans act after each step unless dead is set or the cell was code 12 or 14.
                    // Each fan scans one line of the grid in the direction of arahFan, and the
                    // first cell with a matching code ends that fan's scan.
                    if (this.fanInGame.Count > 0 && !this.dead && this.getType != 12 && this.getType != 14)
                    {
                        for (int fanIdx = 0; fanIdx < this.fanInGame.Count; fanIdx++)
                        {
                            // koorFanX is the column scanned by "atas" and "bawah" fans, and
                            // koorFanY the row scanned by "kiri" and "kanan" fans.
                            int koorFanX = this.fanInGame[fanIdx].gameObject.GetComponent<fan_script>().koorFanX;
                            int koorFanY = this.fanInGame[fanIdx].gameObject.GetComponent<fan_script>().koorFanY;
                            if (this.fanInGame[fanIdx].gameObject.GetComponent<fan_script>().arahFan == "atas")
                            {
                                // An "atas" fan scans its column from the last row down to row 1,
                                // so the look-ahead at row - 1 stays in range; with 8 rows it
                                // visits rows 7 to 1. The scan starts at the grid edge, not at the
                                // fan's own row.
                                for (int row = this.panjang - 1; row > 0; row--)
                                {
                                    // Code 3 ends the scan. If the next route cell is this cell,
                                    // or the route is finished, the object's cekIceMove is
                                    // triggered and jalur is cleared.
                                    if (this.map[row, koorFanX] == 3)
                                    {
                                        if ((this.idx < this.jalur.Count && this.jalur[this.idx] == this.emptyObj[row, koorFanX]) || this.idx >= this.jalur.Count)
                                        {
                                            if (this.mapObj[row, koorFanX] && this.mapObj[row, koorFanX].GetComponent<box_script>().animIce == null)
                                            {
                                                // A zero-length AnimatePosition to the object's own
                                                // position is used so that cekIceMove runs as its
                                                // completion callback. It is skipped while animIce
                                                // is set, so a running animIce is not restarted.
                                                AnimatePosition.Do(this.mapObj[row, koorFanX], EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(this.mapObj[row, koorFanX].transform.position.x, this.mapObj[row, koorFanX].transform.position.y, this.mapObj[row, koorFanX].transform.position.z), new EZAnimation.Interpolator(EZAnimation.linear), 0f, 0f, null, new EZAnimation.CompletionDelegate(this.mapObj[row, koorFanX].GetComponent<box_script>().cekIceMove));
                                            }
                                            this.jalur.Clear();
                                        }
                                        break;
                                    }
                                    // Codes 1, 2 and 9 are passed to the fan's blowItem with their
                                    // cell and code, and the scan stops.
                                    if (this.map[row, koorFanX] == 1 || this.map[row, koorFanX] == 2 || this.map[row, koorFanX] == 9)
                                    {
                                        this.fanInGame[fanIdx].gameObject.GetComponent<fan_script>().blowItem(this.mapObj[row, koorFanX], row, koorFanX, this.map[row, koorFanX]);
                                        break;
                                    }
                                    // The swine is found by code 20 or by its own coordinates,
                                    // unless that cell is code 8. It is blown only if the next
                                    // cell in the airflow is none of 1, 2, 3, 7, 8, 9, 18, -18 or
                                    // 19, and its animation is stopped first.
                                    if (this.map[row, koorFanX] == 20 || (this.koorSwineY == row && this.koorSwineX == koorFanX && this.map[row, koorFanX] != 8))
                                    {
                                        if (this.map[row - 1, koorFanX] != 1 && this.map[row - 1, koorFanX] != 2 && this.map[row - 1, koorFanX] != 3 && this.map[row - 1, koorFanX] != 7 && this.map[row - 1, koorFanX] != 8 && this.map[row - 1, koorFanX] != 9 && this.map[row - 1, koorFanX] != 18 && this.map[row - 1, koorFanX] != -18 && this.map[row - 1, koorFanX] != 19)
                                        {
                                            this.swine.StopAnim();
                                            this.callBlowSwine(this.fanInGame[fanIdx].gameObject.GetComponent<fan_script>().arahFan);
                                        }
                                        break;
                                    }
                                    else if (this.map[row, koorFanX] == 7 || this.map[row, koorFanX] == 8 || this.map[row, koorFanX] == 18 || this.map[row, koorFanX] == -18 || this.map[row, koorFanX] == 19)
                                    {
                                        // Codes 7, 8, 18, -18 and 19 stop the scan with no effect;
                                        // any other code lets the scan go on.
                                        break;
                                    }
                                }
                            }
                            else if (this.fanInGame[fanIdx].gameObject.GetComponent<fan_script>().arahFan == "bawah")
                            {
                                // A "bawah" fan scans rows 0 to panjang - 2, so the look-ahead row
                                // + 1 stays in the grid; with 8 rows that is rows 0 to 6.
                                for (int row = 0; row < this.panjang - 1; row++)
                                {
                                    if (this.map[row, koorFanX] == 3)
                                    {
                                        if ((this.idx < this.jalur.Count && this.jalur[this.idx] == this.emptyObj[row, koorFanX]) || this.idx >= this.jalur.Count)
                                        {
                                            if (this.mapObj[row, koorFanX] && this.mapObj[row, koorFanX].GetComponent<box_script>().animIce == null)
                                            {
                                                AnimatePosition.Do(this.mapObj[row, koorFanX], EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(this.mapObj[row, koorFanX].transform.position.x, this.mapObj[row, koorFanX].transform.position.y, this.mapObj[row, koorFanX].transform.position.z), new EZAnimation.Interpolator(EZAnimation.linear), 0f, 0f, null, new EZAnimation.CompletionDelegate(this.mapObj[row, koorFanX].GetComponent<box_script>().cekIceMove));
                                            }
                                            this.jalur.Clear();
                                        }
                                        break;
                                    }
                                    if (this.map[row, koorFanX] == 1 || this.map[row, koorFanX] == 2 || this.map[row, koorFanX] == 9)
                                    {
                                        this.fanInGame[fanIdx].gameObject.GetComponent<fan_script>().blowItem(this.mapObj[row, koorFanX], row, koorFanX, this.map[row, koorFanX]);
                                        break;
                                    }
                                    if (this.map[row, koorFanX] == 20 || (this.koorSwineY == row && this.koorSwineX == koorFanX && this.map[row, koorFanX] != 8))
                                    {
                                        if (this.map[row + 1, koorFanX] != 1 && this.map[row + 1, koorFanX] != 2 && this.map[row + 1, koorFanX] != 3 && this.map[row + 1, koorFanX] != 7 && this.map[row + 1, koorFanX] != 8 && this.map[row + 1, koorFanX] != 9 && this.map[row + 1, koorFanX] != 18 && this.map[row + 1, koorFanX] != -18 && this.map[row + 1, koorFanX] != 19)
                                        {
                                            this.swine.StopAnim();
                                            this.callBlowSwine(this.fanInGame[fanIdx].gameObject.GetComponent<fan_script>().arahFan);
                                        }
                                        break;
                                    }
                                    else if (this.map[row, koorFanX] == 7 || this.map[row, koorFanX] == 8 || this.map[row, koorFanX] == 18 || this.map[row, koorFanX] == -18 || this.map[row, koorFanX] == 19)
                                    {
                                        break;
                                    }
                                }
                            }
                            else if (this.fanInGame[fanIdx].gameObject.GetComponent<fan_script>().arahFan == "kiri")
                            {
                                // A "kiri" fan scans row koorFanY from the last column down to
                                // column 1 and looks ahead at col - 1.
                                for (int col = this.lebar - 1; col > 0; col--)
                                {
                                    if (this.map[koorFanY, col] == 3)
                                    {
                                        if ((this.idx < this.jalur.Count && this.jalur[this.idx] == this.emptyObj[koorFanY, col]) || this.idx >= this.jalur.Count)
                                        {
                                            if (this.mapObj[koorFanY, col] && this.mapObj[koorFanY, col].GetComponent<box_script>().animIce == null)
                                            {
                                                AnimatePosition.Do(this.mapObj[koorFanY, col], EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(this.mapObj[koorFanY, col].transform.position.x, this.mapObj[koorFanY, col].transform.position.y, this.mapObj[koorFanY, col].transform.position.z), new EZAnimation.Interpolator(EZAnimation.linear), 0f, 0f, null, new EZAnimation.CompletionDelegate(this.mapObj[koorFanY, col].GetComponent<box_script>().cekIceMove));
                                            }
                                            this.jalur.Clear();
                                        }
                                        break;
                                    }
                                    if (this.map[koorFanY, col] == 1 || this.map[koorFanY, col] == 2 || this.map[koorFanY, col] == 9)
                                    {
                                        this.fanInGame[fanIdx].gameObject.GetComponent<fan_script>().blowItem(this.mapObj[koorFanY, col], koorFanY, col, this.map[koorFanY, col]);
                                        break;
                                    }
                                    if (this.map[koorFanY, col] == 20 || (this.koorSwineY == koorFanY && this.koorSwineX == col && this.map[koorFanY, col] != 8))
                                    {
                                        if (this.map[koorFanY, col - 1] != 1 && this.map[koorFanY, col - 1] != 2 && this.map[koorFanY, col - 1] != 3 && this.map[koorFanY, col - 1] != 7 && this.map[koorFanY, col - 1] != 8 && this.map[koorFanY, col - 1] != 9 && this.map[koorFanY, col - 1] != 18 && this.map[koorFanY, col - 1] != -18 && this.map[koorFanY, col - 1] != 19)
                                        {
                                            this.swine.StopAnim();
                                            this.callBlowSwine(this.fanInGame[fanIdx].gameObject.GetComponent<fan_script>().arahFan);
                                        }
                                        break;
                                    }
                                    else if (this.map[koorFanY, col] == 7 || this.map[koorFanY, col] == 8 || this.map[koorFanY, col] == 18 || this.map[koorFanY, col] == -18 || this.map[koorFanY, col] == 19)
                                    {
                                        break;
                                    }
                                }
                            }
                            else if (this.fanInGame[fanIdx].gameObject.GetComponent<fan_script>().arahFan == "kanan")
                            {
                                // A "kanan" fan scans columns 0 to lebar - 2 and looks ahead at
                                // col + 1; the cell rules match the other directions.
                                for (int col = 0; col < this.lebar - 1; col++)
                                {
                                    if (this.map[koorFanY, col] == 3)
                                    {
                                        if ((this.idx < this.jalur.Count && this.jalur[this.idx] == this.emptyObj[koorFanY, col]) || this.idx >= this.jalur.Count)
                                        {
                                            if (this.mapObj[koorFanY, col] && this.mapObj[koorFanY, col].GetComponent<box_script>().animIce == null)
                                            {
                                                AnimatePosition.Do(this.mapObj[koorFanY, col], EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(this.mapObj[koorFanY, col].transform.position.x, this.mapObj[koorFanY, col].transform.position.y, this.mapObj[koorFanY, col].transform.position.z), new EZAnimation.Interpolator(EZAnimation.linear), 0f, 0f, null, new EZAnimation.CompletionDelegate(this.mapObj[koorFanY, col].GetComponent<box_script>().cekIceMove));
                                            }
                                            this.jalur.Clear();
                                        }
                                        break;
                                    }
                                    if (this.map[koorFanY, col] == 1 || this.map[koorFanY, col] == 2 || this.map[koorFanY, col] == 9)
                                    {
                                        this.fanInGame[fanIdx].gameObject.GetComponent<fan_script>().blowItem(this.mapObj[koorFanY, col], koorFanY, col, this.map[koorFanY, col]);
                                        break;
                                    }
                                    if (this.map[koorFanY, col] == 20 || (this.koorSwineY == koorFanY && this.koorSwineX == col && this.map[koorFanY, col] != 8))
                                    {
                                        if (this.map[koorFanY, col + 1] != 1 && this.map[koorFanY, col + 1] != 2 && this.map[koorFanY, col + 1] != 3 && this.map[koorFanY, col + 1] != 7 && this.map[koorFanY, col + 1] != 8 && this.map[koorFanY, col + 1] != 9 && this.map[koorFanY, col + 1] != 18 && this.map[koorFanY, col + 1] != -18 && this.map[koorFanY, col + 1] != 19)
                                        {
                                            this.swine.StopAnim();
                                            this.callBlowSwine(this.fanInGame[fanIdx].gameObject.GetComponent<fan_script>().arahFan);
                                        }
                                        break;
                                    }
                                    else if (this.map[koorFanY, col] == 7 || this.map[koorFanY, col] == 8 || this.map[koorFanY, col] == 18 || this.map[koorFanY, col] == -18 || this.map[koorFanY, col] == 19)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // After the effects, mapObj[di, dj] is pointed at the fire object that shares
                    // its rounded world position when foundFire is set. Otherwise, when foundThorn
                    // is set, it is pointed at such a thorn from duri. The first match wins.
                    if (this.foundFire || this.foundThorn)
                    {
                        if (this.foundFire)
                        {
                            for (int fireIdx = 0; fireIdx < this.fire.Count; fireIdx++)
                            {
                                if (Mathf.Round(this.fire[fireIdx].transform.position.x) == Mathf.Round(this.mapObj[this.di, this.dj].transform.position.x))
                                {
                                    if (Mathf.Round(this.fire[fireIdx].transform.position.y) == Mathf.Round(this.mapObj[this.di, this.dj].transform.position.y))
                                    {
                                        this.mapObj[this.di, this.dj] = this.fire[fireIdx].gameObject;
                                        break;
                                    }
                                }
                            }
                        }
                        else if (this.foundThorn)
                        {
                            for (int thornIdx = 0; thornIdx < this.duri.Count; thornIdx++)
                            {
                                if (Mathf.Round(this.duri[thornIdx].transform.position.x) == Mathf.Round(this.mapObj[this.di, this.dj].transform.position.x))
                                {
                                    if (Mathf.Round(this.duri[thornIdx].transform.position.y) == Mathf.Round(this.mapObj[this.di, this.dj].transform.position.y))
                                    {
                                        this.mapObj[this.di, this.dj] = this.duri[thornIdx].gameObject;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (this.mapObj[this.di, this.dj])
                    {
                        // With neither flag set, a non-null cell object that sits on an escalator
                        // is replaced in mapObj by that escalator, so the grid refers to the
                        // escalator rather than the object written there.
                        for (int escIdx = 0; escIdx < this.escalatorInGame.Count; escIdx++)
                        {
                            if (Mathf.Round(this.escalatorInGame[escIdx].transform.position.x) == Mathf.Round(this.mapObj[this.di, this.dj].transform.position.x))
                            {
                                if (Mathf.Round(this.escalatorInGame[escIdx].transform.position.y) == Mathf.Round(this.mapObj[this.di, this.dj].transform.position.y))
                                {
                                    this.mapObj[this.di, this.dj] = this.escalatorInGame[escIdx].gameObject;
                                    break;
                                }
                            }
                        }
                    }
                }
                // The laser lever toggles whenever (di, dj) is its cell, even when jalur is empty.
                if (this.laserLeverY == this.di && this.laserLeverX == this.dj)
                {
                    this.SC.PlayTombolLaser();
                    // Its frame parity holds the state. An even frame switches to 1 and turns the
                    // lasers on; an odd frame switches to 0, turns them off and checks the
                    // achievement IDAch[22]. Frame 0 goes to 1 (on) and frame 1 goes to 0 (off).
                    if (this.laserLever.GetCurrentFrame() % 2 == 0)
                    {
                        this.laserLever.gotoAndStop(1);
                        this.turnOnLaser();
                    }
                    else
                    {
                        this.laserLever.gotoAndStop(0);
                        this.turnOffLaser();
                        SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[22]);
                    }
                }
                // idx indexes the next route cell: a door or door lever there gets its own
                // handling, and anything else is followed by ikutJalur.
                if (this.idx < this.jalur.Count)
                {
                    if (this.jalur[this.idx] != this.door && this.jalur[this.idx] != this.doorLever)
                    {
                        // ikutJalur is called only when jalur holds more than one entry; with
                        // exactly one entry nothing happens here and blhKlik is left as it is.
                        if (this.jalur.Count > 1)
                        {
                            this.ikutJalur();
                        }
                    }
                    else if (this.jalur[this.idx] == this.doorLever)
                    {
                        // Next cell is the door lever, and the swine does not step onto it. The
                        // walking sound stops, the first segment is destroyed, and the swine turns
                        // toward the lever, sets it to frame 1 and goes idle with input
                        // re-enabled.
                        this.SC.stopJalan();
                        this.cekArahSwine = string.Empty;
                        if (this.myLine.Count > 0)
                        {
                            UnityEngine.Object.Destroy(this.myLine[0].gameObject);
                        }
                        // arahSwine is set to the opposite of arahDoorLever ("atas" gives "bawah",
                        // "kiri" gives "kanan" and so on), and the swine is rotated only when it
                        // was not already set that way.
                        if (this.arahDoorLever == "atas")
                        {
                            this.SC.stopJalan();
                            if (this.arahSwine != "bawah")
                            {
                                this.arahSwine = "bawah";
                                // The rotation is getDegree from the swine's position to the
                                // lever's position, plus 90 degrees.
                                this.swine.transform.eulerAngles = new Vector3(0f, 0f, this.getDegree(this.swine.transform.position.x, this.swine.transform.position.y, this.doorLever.transform.position.x, this.doorLever.transform.position.y) + 90f);
                            }
                            this.doorLever.gotoAndStop(1);
                            // Door frame parity holds its state: an odd frame is stepped back one
                            // to the even frame, so 3 becomes 2 and 1 becomes 0. The door branch
                            // below lets the swine through only on an even frame.
                            if (this.door.GetCurrentFrame() % 2 == 1)
                            {
                                this.SC.playTuasPintu();
                                this.door.gotoAndStop(this.door.GetCurrentFrame() - 1);
                            }
                            // StopAnim and frame 0 reset the sprite, then input and the quietSwine
                            // timer resume.
                            this.swine.StopAnim();
                            this.swine.gotoAndStop(0);
                            this.blhKlik = true;
                            base.InvokeRepeating("quietSwine", 5f, 7f);
                        }
                        else if (this.arahDoorLever == "bawah")
                        {
                            this.SC.stopJalan();
                            if (this.arahSwine != "atas")
                            {
                                this.arahSwine = "atas";
                                this.swine.transform.eulerAngles = new Vector3(0f, 0f, this.getDegree(this.swine.transform.position.x, this.swine.transform.position.y, this.doorLever.transform.position.x, this.doorLever.transform.position.y) + 90f);
                            }
                            this.doorLever.gotoAndStop(1);
                            if (this.door.GetCurrentFrame() % 2 == 1)
                            {
                                this.SC.playTuasPintu();
                                this.door.gotoAndStop(this.door.GetCurrentFrame() - 1);
                            }
                            this.swine.StopAnim();
                            this.swine.gotoAndStop(0);
                            this.blhKlik = true;
                            base.InvokeRepeating("quietSwine", 5f, 7f);
                        }
                        else if (this.arahDoorLever == "kiri")
                        {
                            this.SC.stopJalan();
                            if (this.arahSwine != "kanan")
                            {
                                this.arahSwine = "kanan";
                                this.swine.transform.eulerAngles = new Vector3(0f, 0f, this.getDegree(this.swine.transform.position.x, this.swine.transform.position.y, this.doorLever.transform.position.x, this.doorLever.transform.position.y) + 90f);
                            }
                            this.doorLever.gotoAndStop(1);
                            if (this.door.GetCurrentFrame() % 2 == 1)
                            {
                                this.SC.playTuasPintu();
                                this.door.gotoAndStop(this.door.GetCurrentFrame() - 1);
                            }
                            this.swine.StopAnim();
                            this.swine.gotoAndStop(0);
                            this.blhKlik = true;
                            base.InvokeRepeating("quietSwine", 5f, 7f);
                        }
                        else if (this.arahDoorLever == "kanan")
                        {
                            this.SC.stopJalan();
                            if (this.arahSwine != "kiri")
                            {
                                this.arahSwine = "kiri";
                                this.swine.transform.eulerAngles = new Vector3(0f, 0f, this.getDegree(this.swine.transform.position.x, this.swine.transform.position.y, this.doorLever.transform.position.x, this.doorLever.transform.position.y) + 90f);
                            }
                            this.doorLever.gotoAndStop(1);
                            if (this.door.GetCurrentFrame() % 2 == 1)
                            {
                                this.SC.playTuasPintu();
                                this.door.gotoAndStop(this.door.GetCurrentFrame() - 1);
                            }
                            this.swine.StopAnim();
                            this.swine.gotoAndStop(0);
                            this.blhKlik = true;
                            base.InvokeRepeating("quietSwine", 5f, 7f);
                        }
                    }
                    else if (this.jalur[this.idx] == this.door && this.door.GetCurrentFrame() % 2 == 0)
                    {
                        // Door is next and open (even frame). The swine turns toward it unless
                        // arahSwine already equals arahkePintu.
                        if (this.arahSwine != this.arahkePintu)
                        {
                            this.swine.transform.eulerAngles = new Vector3(0f, 0f, this.getDegree(this.swine.transform.position.x, this.swine.transform.position.y, this.door.transform.position.x, this.door.transform.position.y) + 90f);
                        }
                        // The swine's cell is recomputed from world position with the same
                        // truncating |x + xLatarNow| / tileSize and |y - yLatarNow| / tileSize.
                        // Only when that cell is (koorPintuY, koorPintuX) does it walk out.
                        if ((int)(Mathf.Abs(this.swine.transform.position.y - this.yLatarNow) / ConstantScript.tileSize) == this.koorPintuY && (int)(Mathf.Abs(this.swine.transform.position.x + this.xLatarNow) / ConstantScript.tileSize) == this.koorPintuX)
                        {
                            if (!this.swine.IsAnimating())
                            {
                                // "jalan" starts only when no animation is playing, so a running
                                // walk cycle is not restarted.
                                this.swine.playAnimCode("jalan");
                            }
                            if (this.arahkePintu == "atas")
                            {
                                // The exit is a fixed 40-unit move in the arahkePintu direction
                                // over 0.22 s with no delay, and endGame runs when it finishes;
                                // the first remaining segment fades out over 0.5 s.
                                this.animSwine = AnimatePosition.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(this.swine.transform.position.x, this.swine.transform.position.y + 40f, this.swine.transform.position.z), new EZAnimation.Interpolator(EZAnimation.linear), 0.22f, 0f, null, new EZAnimation.CompletionDelegate(this.endGame));
                                if (this.myLine.Count > 0)
                                {
                                    FadeSprite.Do(this.myLine[0], EZAnimation.ANIM_MODE.To_Start_Value, new Color(1f, 1f, 1f, 0f), new EZAnimation.Interpolator(EZAnimation.linear), 0.5f, 0f, null, null);
                                }
                            }
                            else if (this.arahkePintu == "bawah")
                            {
                                this.animSwine = AnimatePosition.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(this.swine.transform.position.x, this.swine.transform.position.y - 40f, this.swine.transform.position.z), new EZAnimation.Interpolator(EZAnimation.linear), 0.22f, 0f, null, new EZAnimation.CompletionDelegate(this.endGame));
                                if (this.myLine.Count > 0)
                                {
                                    FadeSprite.Do(this.myLine[0], EZAnimation.ANIM_MODE.To_Start_Value, new Color(1f, 1f, 1f, 0f), new EZAnimation.Interpolator(EZAnimation.linear), 0.5f, 0f, null, null);
                                }
                            }
                            else if (this.arahkePintu == "kiri")
                            {
                                this.animSwine = AnimatePosition.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(this.swine.transform.position.x - 40f, this.swine.transform.position.y, this.swine.transform.position.z), new EZAnimation.Interpolator(EZAnimation.linear), 0.22f, 0f, null, new EZAnimation.CompletionDelegate(this.endGame));
                                if (this.myLine.Count > 0)
                                {
                                    FadeSprite.Do(this.myLine[0], EZAnimation.ANIM_MODE.To_Start_Value, new Color(1f, 1f, 1f, 0f), new EZAnimation.Interpolator(EZAnimation.linear), 0.5f, 0f, null, null);
                                }
                            }
                            else if (this.arahkePintu == "kanan")
                            {
                                this.animSwine = AnimatePosition.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To_Start_Value, new Vector3(this.swine.transform.position.x + 40f, this.swine.transform.position.y, this.swine.transform.position.z), new EZAnimation.Interpolator(EZAnimation.linear), 0.22f, 0f, null, new EZAnimation.CompletionDelegate(this.endGame));
                                if (this.myLine.Count > 0)
                                {
                                    FadeSprite.Do(this.myLine[0], EZAnimation.ANIM_MODE.To_Start_Value, new Color(1f, 1f, 1f, 0f), new EZAnimation.Interpolator(EZAnimation.linear), 0.5f, 0f, null, null);
                                }
                            }
                        }
                        else
                        {
                            // Not on the door cell yet: the swine halts, its coordinates may be
                            // refreshed, and input resumes.
                            this.SC.stopJalan();
                            // koorSwineX and koorSwineY are rewritten from world position only
                            // when getArahGerak is empty; otherwise the stored coordinates are
                            // kept.
                            if (this.getArahGerak == string.Empty)
                            {
                                this.koorSwineX = (int)(Mathf.Abs(this.swine.transform.position.x + this.xLatarNow) / ConstantScript.tileSize);
                                this.koorSwineY = (int)(Mathf.Abs(this.swine.transform.position.y - this.yLatarNow) / ConstantScript.tileSize);
                            }
                            this.swine.StopAnim();
                            this.swine.gotoAndStop(0);
                            this.arahSwine = string.Empty;
                            this.blhKlik = true;
                            base.InvokeRepeating("quietSwine", 5f, 7f);
                        }
                    }
                    else
                    {
                        // Door is next but closed (odd frame): the swine faces it, every path
                        // segment is destroyed, and it halts with input resumed.
                        if (this.arahSwine != this.arahkePintu)
                        {
                            this.swine.transform.eulerAngles = new Vector3(0f, 0f, this.getDegree(this.swine.transform.position.x, this.swine.transform.position.y, this.door.transform.position.x, this.door.transform.position.y) + 90f);
                        }
                        this.SC.stopJalan();
                        for (int lineIdx = 0; lineIdx < this.myLine.Count; lineIdx++)
                        {
                            if (this.myLine[lineIdx])
                            {
                                UnityEngine.Object.Destroy(this.myLine[lineIdx].gameObject);
                            }
                        }
                        this.myLine.Clear();
                        if (this.getArahGerak == string.Empty)
                        {
                            this.koorSwineX = (int)(Mathf.Abs(this.swine.transform.position.x + this.xLatarNow) / ConstantScript.tileSize);
                            this.koorSwineY = (int)(Mathf.Abs(this.swine.transform.position.y - this.yLatarNow) / ConstantScript.tileSize);
                        }
                        this.swine.StopAnim();
                        this.swine.gotoAndStop(0);
                        this.arahSwine = string.Empty;
                        this.blhKlik = true;
                        base.InvokeRepeating("quietSwine", 5f, 7f);
                    }
                }
                else
                {
                    // Route finished: the walking sound stops, every remaining segment is
                    // destroyed and the coordinates are refreshed under the same getArahGerak
                    // rule.
                    this.SC.stopJalan();
                    for (int lineIdx = 0; lineIdx < this.myLine.Count; lineIdx++)
                    {
                        if (this.myLine[lineIdx])
                        {
                            UnityEngine.Object.Destroy(this.myLine[lineIdx].gameObject);
                        }
                    }
                    this.myLine.Clear();
                    if (this.getArahGerak == string.Empty)
                    {
                        this.koorSwineX = (int)(Mathf.Abs(this.swine.transform.position.x + this.xLatarNow) / ConstantScript.tileSize);
                        this.koorSwineY = (int)(Mathf.Abs(this.swine.transform.position.y - this.yLatarNow) / ConstantScript.tileSize);
                    }
                    // Code 12 keeps its animation and frame 7; every other code resets the sprite
                    // to frame 0.
                    if (this.getType != 12)
                    {
                        this.swine.StopAnim();
                        this.swine.gotoAndStop(0);
                    }
                    // Input and the idle timer resume only when the swine is at rest: not on code
                    // 12 or 13, not blowing or moving, not caughtUp, and with local x and y scale
                    // rounding to 1. For example, 1.28 passes, while 0.3 partway through a portal
                    // shrink does not.
                    if (this.getType != 13 && this.getType != 12 && !this.isBlowing && !this.isMoving && Mathf.Round(this.swine.transform.localScale.x) == 1f && Mathf.Round(this.swine.transform.localScale.y) == 1f && !this.caughtUp)
                    {
                        this.blhKlik = true;
                        base.InvokeRepeating("quietSwine", 5f, 7f);
                    }
                    // getType returns to 0 once the route has run out, so a stale code is not
                    // reapplied on the next call.
                    this.getType = 0;
                }
            }
        }
    }
}
