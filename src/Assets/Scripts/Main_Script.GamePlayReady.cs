/*
 * Starts a play session: a coroutine waits for the end of the frame and then, if neither
 * modeRotate nor modePatroli is on, clears blhMove, and if klikPlay is also set, does the full
 * setup. That setup resets the run flags, restarts timed Invoke loops, points every laser beam at
 * the grid border and snapshots map into saveMap. It then compacts the item array and reorders it
 * to follow mapObj, and arms the wolves. gamePlayReady is the entry point that starts the
 * coroutine, and gameStop is the stop-button handler wired up during setup outside the "PushTheBox
 * - Game" scene. All state is held in Main_Script fields shared with its other partial files, and
 * klikPlay is cleared during setup, so a repeated call only clears blhMove until klikPlay is set
 * again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Main_Script : MonoBehaviour {

    /// <summary>
    /// The work runs in one pass after a single end-of-frame wait; while modeRotate or modePatroli
    /// is on nothing happens at all, and without klikPlay only blhMove is cleared.
    /// </summary>
    IEnumerator IGamePlayReady() {
        // Defers the setup until the end of the current frame, after rendering, so whatever else
        // runs this frame has finished before the board is read.
        yield return new WaitForEndOfFrame();
        if (modeRotate == false && modePatroli == false) {
            blhMove = false;
            // In the level editor scene, starting play destroys every remaining editor line,
            // skipping null entries, and then sets blhKlik; the list entries themselves are left
            // in place.
            if (Application.loadedLevelName == "PushTheBox - LevelEditor" && klikPlay == true) {
                for (int w = 0; w < editorLine.Count; w++) {
                    if (editorLine[w] != null)
                        Destroy(editorLine[w].gameObject);
                }
                blhKlik = true;
            }
            if (klikPlay == true) {

                // Outside the plain game scene the buttons are rewired: the play button shows
                // frame 1 and loses its handler, and the stop button now calls gameStop.
                if (Application.loadedLevelName != "PushTheBox - Game") {
                    playGame.gotoAndStop(1);
                    stopGame.SetValueChangedDelegate(gameStop);
                    playGame.SetValueChangedDelegate(null);
                }
                // realtimeSinceStartup is used, so the recorded start time does not depend on
                // Time.timeScale.
                startTime = Time.realtimeSinceStartup;
                onPlay = true;
                // Clearing klikPlay here means a later call skips this whole setup until something
                // sets klikPlay again.
                klikPlay = false;
                startPlay = true;
                // The blowing, moving, transporting and caught flags are all cleared so a new run
                // starts with none of them set.
                isBlowing = false;
                isMoving = false;
                isTransporting = false;
                caughtUp = false;
                // The laser lever is switched to frame 1 only when the level has at least one
                // laser.
                if (laserInGame.Count > 0)
                    laserLever.gotoAndStop(1);
                cekArahSwine = string.Empty;
                stopcek = false;
                // A value of -1 in either swine coordinate means no swine position is set, so
                // quietSwine only repeats when one is set; it first runs after 5 s and then every
                // 7 s. CancelInvoke first keeps a repeated start from stacking two timers.
                if (koorSwineX != -1 && koorSwineY != -1) {
                    CancelInvoke("quietSwine");
                    InvokeRepeating("quietSwine", 5, 7);
                }
                // help is restarted the same way: cancelled, then first run after 8 s and every 10
                // s after that.
                CancelInvoke("help");
                InvokeRepeating("help", 8, 10);
                for (int i = 0; i < scoutInGame.Count; i++) {
                    scoutInGame[i].playAnimCode(0);
                    // Each scout's track is moved under the scene object named "allObstacle", then
                    // scoutingSet is set to 1, the position is saved and setScouting is called, in
                    // that order.
                    scoutInGame[i].gameObject.GetComponent<scout_script>().track.transform.parent = GameObject.Find("allObstacle").transform;
                    scoutInGame[i].gameObject.GetComponent<scout_script>().scoutingSet = 1;
                    scoutInGame[i].gameObject.GetComponent<scout_script>().saveScoutingPosition();
                    scoutInGame[i].gameObject.GetComponent<scout_script>().setScouting();
                }
                // With any laser present, laserOn and justOn are set and waitingLaser runs once, 2
                // s later.
                if (laserInGame.Count > 0) {
                    laserOn = true;
                    justOn = true;
                    Invoke("waitingLaser", 2);
                }
                //LASER START---------------------------------------------
                for (int h = 0; h < laserInGame.Count; h++) {
                    // The emitter's first child LineRenderer is the beam. The four branches differ
                    // only in the signs of the offsets, the axis of the collider and which border
                    // cell of secEmptyObj ends the beam; a direction string matching none of them
                    // leaves that beam untouched.
                    if (laserInGame[h].gameObject.GetComponent<laser_script>().arahLaser == "atas") {
                        // laserX is a grid column, and secEmptyObj is indexed [row, column] with
                        // one extra cell on each side of the l by p map, so column tempX + 1 lines
                        // up with this laser and row 0 is the first border row.
                        int tempX = laserInGame[h].gameObject.GetComponent<laser_script>().laserX;
                        LineRenderer[] tempArr = laserInGame[h].gameObject.GetComponentsInChildren<LineRenderer>();
                        //ALL OBJECT ALREADY PREPARE FOR LASER
                        tempArr[0].GetComponent<laserCheck>().objekCol = null;
                        // objekCol and onCek are cleared and objekPos is reset to a fixed value,
                        // so no hit recorded in an earlier run carries into this one.
                        tempArr[0].GetComponent<laserCheck>().onCek = false;
                        tempArr[0].GetComponent<laserCheck>().objekPos = new Vector3(1000, 1000, 1000);
                        // The beam starts 15 units from the emitter along y and ends 50 units
                        // short of the border cell, both at z 810; line1 and line2 below hold the
                        // same two points on laserCheck.
                        tempArr[0].SetPosition(0, new Vector3(laserInGame[h].transform.position.x, laserInGame[h].transform.position.y + 15, 810));
                        tempArr[0].SetPosition(1, new Vector3(laserInGame[h].transform.position.x, secEmptyObj[0, tempX + 1].transform.position.y - 50, 810));
                        tempArr[0].gameObject.GetComponent<laserCheck>().line1.x = laserInGame[h].transform.position.x;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line1.y = laserInGame[h].transform.position.y + 15;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line1.z = 810;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line2.x = laserInGame[h].transform.position.x;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line2.y = secEmptyObj[0, tempX + 1].transform.position.y - 50;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line2.z = 810;
                        // z minus twice z is just -z, so the beam's local rotation counters the
                        // emitter's own; an emitter at 90 degrees gives the beam -90. The zeroed
                        // local position keeps the beam at the emitter's origin.
                        tempArr[0].transform.localEulerAngles = new Vector3(0, 0, laserInGame[h].transform.eulerAngles.z - (2 * laserInGame[h].transform.eulerAngles.z));
                        tempArr[0].transform.localPosition = new Vector3(0, 0, 0);
                        // The collider centre y is line1.y + 2 * line2.y, so line1.y 115 and
                        // line2.y -250 give 115 - 500 = -385. The size depends on gameMode, and
                        // any mode other than 1 or 2 keeps the collider's existing size.
                        tempArr[0].gameObject.GetComponent<BoxCollider>().center = new Vector3(0, tempArr[0].gameObject.GetComponent<laserCheck>().line1.y + (2 * tempArr[0].gameObject.GetComponent<laserCheck>().line2.y), -30);
                        if (gameMode == 1) {
                            tempArr[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(3, 650, 70);
                        }
                        else if (gameMode == 2) {
                            tempArr[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(3, 1000, 70);
                        }
                        //DONE----------------------------------------------------------------------
                    }
                    else if (laserInGame[h].gameObject.GetComponent<laser_script>().arahLaser == "bawah") {
                        // Same steps as the "atas" branch with the y offsets flipped, and the beam
                        // ends at border row l + 1, the row after the last map row.
                        int tempX = laserInGame[h].gameObject.GetComponent<laser_script>().laserX;
                        LineRenderer[] tempArr = laserInGame[h].gameObject.GetComponentsInChildren<LineRenderer>();
                        //ALL OBJECT ALREADY PREPARE FOR LASER
                        tempArr[0].GetComponent<laserCheck>().objekCol = null;
                        tempArr[0].GetComponent<laserCheck>().onCek = false;
                        tempArr[0].GetComponent<laserCheck>().objekPos = new Vector3(1000, -1000, 1000);
                        tempArr[0].SetPosition(0, new Vector3(laserInGame[h].transform.position.x, laserInGame[h].transform.position.y - 15, 810));
                        tempArr[0].SetPosition(1, new Vector3(laserInGame[h].transform.position.x, secEmptyObj[l + 1, tempX + 1].transform.position.y + 50, 810));
                        tempArr[0].gameObject.GetComponent<laserCheck>().line1.x = laserInGame[h].transform.position.x;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line1.y = laserInGame[h].transform.position.y - 15;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line1.z = 810;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line2.x = laserInGame[h].transform.position.x;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line2.y = secEmptyObj[l + 1, tempX + 1].transform.position.y + 50;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line2.z = 810;
                        tempArr[0].transform.localEulerAngles = new Vector3(0, 0, laserInGame[h].transform.eulerAngles.z - (2 * laserInGame[h].transform.eulerAngles.z));
                        tempArr[0].transform.localPosition = new Vector3(0, 0, 0);
                        tempArr[0].gameObject.GetComponent<BoxCollider>().center = new Vector3(0, tempArr[0].gameObject.GetComponent<laserCheck>().line1.y + (2 * tempArr[0].gameObject.GetComponent<laserCheck>().line2.y), -30);
                        if (gameMode == 1) {
                            tempArr[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(3, 650, 70);
                        }
                        else if (gameMode == 2) {
                            tempArr[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(3, 1000, 70);
                        }
                        //----------------------------------------------------------------------
                    }
                    else if (laserInGame[h].gameObject.GetComponent<laser_script>().arahLaser == "kiri") {
                        // laserY is a grid row. The beam runs along x, starting 15 units to the
                        // negative side, and ends 50 units past border column 0. The collider
                        // centre x is line1.x + 2 * line2.x, and the collider is 900 or 1250 long
                        // along x.
                        int tempY = laserInGame[h].gameObject.GetComponent<laser_script>().laserY;
                        LineRenderer[] tempArr = laserInGame[h].gameObject.GetComponentsInChildren<LineRenderer>();
                        //ALL OBJECT ALREADY PREPARE FOR LASER
                        tempArr[0].GetComponent<laserCheck>().objekCol = null;
                        tempArr[0].GetComponent<laserCheck>().onCek = false;
                        tempArr[0].GetComponent<laserCheck>().objekPos = new Vector3(-1000, 1000, 1000);
                        tempArr[0].SetPosition(0, new Vector3(laserInGame[h].transform.position.x - 15, laserInGame[h].transform.position.y, 810));
                        tempArr[0].SetPosition(1, new Vector3(secEmptyObj[tempY + 1, 0].transform.position.x + 50, laserInGame[h].transform.position.y, 810));
                        tempArr[0].gameObject.GetComponent<laserCheck>().line1.x = laserInGame[h].transform.position.x - 15;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line1.y = laserInGame[h].transform.position.y;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line1.z = 810;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line2.x = secEmptyObj[tempY + 1, 0].transform.position.x + 50;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line2.y = laserInGame[h].transform.position.y;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line2.z = 810;
                        tempArr[0].transform.localEulerAngles = new Vector3(0, 0, laserInGame[h].transform.eulerAngles.z - (2 * laserInGame[h].transform.eulerAngles.z));
                        tempArr[0].transform.localPosition = new Vector3(0, 0, 0);
                        tempArr[0].gameObject.GetComponent<BoxCollider>().center = new Vector3(tempArr[0].gameObject.GetComponent<laserCheck>().line1.x + (2 * tempArr[0].gameObject.GetComponent<laserCheck>().line2.x), 0, -30);
                        if (gameMode == 1) {
                            tempArr[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(900, 3, 70);
                        }
                        else if (gameMode == 2) {
                            tempArr[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(1250, 3, 70);
                        }
                        //----------------------------------------------------------------------
                    }
                    else if (laserInGame[h].gameObject.GetComponent<laser_script>().arahLaser == "kanan") {
                        // Mirror of the "kiri" branch: the offsets point the other way, and the
                        // beam ends at border column p + 1, the column after the last map column.
                        int tempY = laserInGame[h].gameObject.GetComponent<laser_script>().laserY;
                        LineRenderer[] tempArr = laserInGame[h].gameObject.GetComponentsInChildren<LineRenderer>();
                        //ALL OBJECT ALREADY PREPARE FOR LASER
                        tempArr[0].GetComponent<laserCheck>().objekCol = null;
                        tempArr[0].GetComponent<laserCheck>().onCek = false;
                        tempArr[0].GetComponent<laserCheck>().objekPos = new Vector3(1000, 1000, 1000);
                        tempArr[0].SetPosition(0, new Vector3(laserInGame[h].transform.position.x + 15, laserInGame[h].transform.position.y, 810));
                        tempArr[0].SetPosition(1, new Vector3(secEmptyObj[tempY + 1, p + 1].transform.position.x - 50, laserInGame[h].transform.position.y, 810));
                        tempArr[0].gameObject.GetComponent<laserCheck>().line1.x = laserInGame[h].transform.position.x + 15;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line1.y = laserInGame[h].transform.position.y;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line1.z = 810;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line2.x = secEmptyObj[tempY + 1, p + 1].transform.position.x - 50;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line2.y = laserInGame[h].transform.position.y;
                        tempArr[0].gameObject.GetComponent<laserCheck>().line2.z = 810;
                        tempArr[0].transform.localEulerAngles = new Vector3(0, 0, laserInGame[h].transform.eulerAngles.z - (2 * laserInGame[h].transform.eulerAngles.z));
                        tempArr[0].transform.localPosition = new Vector3(0, 0, 0);
                        tempArr[0].gameObject.GetComponent<BoxCollider>().center = new Vector3(tempArr[0].gameObject.GetComponent<laserCheck>().line1.x + (2 * tempArr[0].gameObject.GetComponent<laserCheck>().line2.x), 0, -30);
                        if (gameMode == 1) {
                            tempArr[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(900, 3, 70);
                        }
                        else if (gameMode == 2) {
                            tempArr[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(1250, 3, 70);
                        }
                        //----------------------------------------------------------------------
                    }
                }
                //LASER DONE-----------------------------------------------
                //DURI START-----------------------------------------------
                if (duri.Count > 0) {
                    // Each spike object's duriLoop timer is cancelled and restarted, first running
                    // after 5 s and then every 8 s, so restarting play never stacks timers.
                    for (int i = 0; i < duri.Count; i++) {
                        duri[i].gameObject.GetComponent<killerObj_script>().CancelInvoke("duriLoop");
                        duri[i].gameObject.GetComponent<killerObj_script>().InvokeRepeating("duriLoop", 5, 8);
                    }
                }//-------------DURI DONE
                //FIRE START-----------------------------------------------
                if (fire.Count > 0) {
                    // fireLoop is restarted with no delay, so it runs at once and then every 8 s.
                    for (int i = 0; i < fire.Count; i++) {
                        fire[i].gameObject.GetComponent<killerObj_script>().CancelInvoke("fireLoop");
                        fire[i].gameObject.GetComponent<killerObj_script>().InvokeRepeating("fireLoop", 0, 8);
                    }
                }//-------------FIRE DONE
                //START FAN-----------------------------------------------------
                for (int i = 0; i < fanInGame.Count; i++) {
                    //INI PLAY ANIMATION FAN
                    fanInGame[i].playAnimCode(0);
                }//FINISH FAN----------------------------------------------------
                //START PORTAL-------------------------------------------------
                for (int i = 0; i < portalInGame.Count; i++) {
                    //INI PLAY ANIMATION PORTAL
                    portalInGame[i].playAnimCode(0);
                }//FINISH PORTAL----------------------------------------------
                //START ESCALATOR-------------------------------------------------
                for (int i = 0; i < escalatorInGame.Count; i++) {
                    //INI PLAY ANIMATION ESCALATOR
                    escalatorInGame[i].playAnimCode(0);
                }//FINISH ESCALATOR----------------------------------------------
                //save map
                for (int i = 0; i < l; i++) {
                    // Copies map into saveMap cell by cell over the l by p area, so saveMap holds
                    // the layout as it was when play began.
                    for (int j = 0; j < p; j++) {
                        saveMap[i, j] = map[i, j];
                    }
                }
                // htgIdx counts the items already placed in grid order; the reorder loop below
                // uses it, after the compaction pass has fixed idxItem.
                int htgIdx = 0;
                // Compacts item[0..idxItem). At the first null, every later non-null entry slides
                // down in order and idxItem becomes the new count, so [A, null, B, null, C] with
                // idxItem 5 becomes [A, B, C] with idxItem 3. A null only in the last slot just
                // lowers idxItem by one, and the loop stops after the first null either way.
                for (int i = 0; i < idxItem; i++) {
                    if (item[i] == null) {
                        if (i + 1 < idxItem) {
                            int htg = i;
                            for (int j = i + 1; j < idxItem; j++) {
                                if (item[j] != null) {
                                    item[htg] = item[j];
                                    item[j] = null;
                                    htg++;
                                }
                            }
                            // htg has advanced once per moved entry, so it equals the number of
                            // items kept; if every later entry was null it stays at i.
                            idxItem = htg;
                        }
                        else {
                            idxItem--;
                        }
                        break;
                    }
                }

                // Reorders items to follow mapObj in row-major order, row i first and then column
                // j, by swapping each occupied cell's object into slot htgIdx; items [B, A] with A
                // at (0,0) and B at (0,1) become [A, B].
                for (int i = 0; i < l; i++) {
                    for (int j = 0; j < p; j++) {
                        if (mapObj[i, j] != null && htgIdx < idxItem) {
                            if (item[htgIdx].gameObject == mapObj[i, j])
                                htgIdx++;
                            else {
                                // If no item matches this cell's object, htgIdx stays put and the
                                // cell takes no slot.
                                for (int k = 0; k < idxItem; k++) {
                                    if (item[k].gameObject == mapObj[i, j]) {
                                        UIButtonMaxi objTemp = item[k];
                                        item[k] = item[htgIdx];
                                        item[htgIdx] = objTemp;
                                        htgIdx++;
                                        break;
                                    }
                                }
                            }
                        }
                        else if (mapObj[i, j] == null) {
                            // An empty cell lets one fan item through: if the next item to place
                            // is named "fan(Clone)", it counts as placed without being matched
                            // against mapObj.
                            if (item[htgIdx] != null && item[htgIdx].name == "fan(Clone)")
                                htgIdx++;
                        }
                        // Both loops stop as soon as every item has been placed.
                        if (htgIdx == idxItem)
                            break;
                    }
                    if (htgIdx == idxItem)
                        break;
                }
                //set empty chaser
                if (wolfInGame.Count > 0) {
                    // With any wolf present, a placeholder is loaded from Resources at
                    // "InGame/emptyObj", spawned at z 2000 and set as the starting chaser.
                    objNull = Instantiate(Resources.Load("InGame/emptyObj", typeof(UIButtonMaxi)), new Vector3(0, 0, 2000), Quaternion.identity) as UIButtonMaxi;
                    chaser = objNull;
                }
                //setting wolf
                for (int i = 0; i < wolfInGame.Count; i++) {
                    // GetComponentsInChildren lists the wolf's own collider first if it has one,
                    // then its children's, and colliders 1 to 3 by that order are enabled here.
                    BoxCollider[] tempArr = wolfInGame[i].gameObject.GetComponentsInChildren<BoxCollider>();
                    tempArr[1].collider.enabled = true;
                    tempArr[2].collider.enabled = true;
                    tempArr[3].collider.enabled = true;
                    // Collider 3 becomes a strip 80 wide and 1300 tall; its centre at -650 makes
                    // it span local y from 0 down to -1300.
                    tempArr[3].center = new Vector3(0, -650, 0);
                    tempArr[3].size = new Vector3(80, 1300, 5);
                    // Setting wolfBefX and wolfBefY to -1 clears the remembered previous cell.
                    wolfInGame[i].gameObject.GetComponent<wolf_script>().wolfBefX = -1;
                    wolfInGame[i].gameObject.GetComponent<wolf_script>().wolfBefY = -1;
                    // A wolf with more than one patrol point starts patrolling toward point 1
                    // through its own callDelayPatroli coroutine, with animWolf cleared and
                    // wolfBack off.
                    if (wolfInGame[i].gameObject.GetComponent<wolf_script>().patroli.Count > 1) {
                        wolfInGame[i].gameObject.GetComponent<wolf_script>().animWolf = null;
                        wolfInGame[i].gameObject.GetComponent<wolf_script>().blhPatroli = true;
                        wolfInGame[i].gameObject.GetComponent<wolf_script>().wolfBack = false;
                        wolfInGame[i].gameObject.GetComponent<wolf_script>().idxPatroli = 1;
                        wolfInGame[i].gameObject.GetComponent<wolf_script>().StartCoroutine(wolfInGame[i].gameObject.GetComponent<wolf_script>().callDelayPatroli());
                    }
                    else {
                        // A wolf with one patrol point or none gets the emptyObj at its own cell
                        // appended as a patrol point; the grid is indexed [koorWolfY, koorWolfX],
                        // so row comes first.
                        wolfInGame[i].gameObject.GetComponent<wolf_script>().patroli.Add(emptyObj[wolfInGame[i].gameObject.GetComponent<wolf_script>().koorWolfY, wolfInGame[i].gameObject.GetComponent<wolf_script>().koorWolfX]);
                    }
                }
                // invisibleSwine is true exactly when there is at least one wolf.
                if (wolfInGame.Count > 0)
                    invisibleSwine = true;
                else
                    invisibleSwine = false;
                // Detection is switched on and the released count starts again from zero.
                detecting = true;
                releasedSwine = 0;
            }
        }
    }
    /// <summary>
    /// Unity's overloaded comparison makes this != null false once the component has been
    /// destroyed, so no coroutine is started on a destroyed object.
    /// </summary>
    void gamePlayReady() {
        if (this != null) {
            StartCoroutine(IGamePlayReady());
        }
    }

    /// <summary>
    /// Bound to the stop button during setup outside the game scene; it plays the button's
    /// animation 0 and then hands off to gameStopped.
    /// </summary>
    void gameStop(IUIObject obj) {
        stopGame.playAnimCode(0);
        gameStopped();
    }
}
