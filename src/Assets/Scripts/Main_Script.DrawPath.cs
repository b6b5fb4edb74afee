/*
 * Turns a drag across the board into a path of grid cells and draws a line segment for each step.
 * addJalur splits the drag from awalDrag to akhirDrag into short sub-steps and maps each point to
 * an emptyObj cell through checkMatrix. It appends new cells to jalur, or pops the last one when
 * the drag goes back, and calls createLine, which instantiates a segment and keeps myLine and
 * curFrameLine aligned. When a sub-step leaves the board, checkDoor and checkDoorLever decide
 * whether the door or the lever may end the path. prepare must run first, since it sets the board
 * size, origin and limits that checkMatrix reads and builds the emptyObj grid; the fields dx and
 * dy are scratch values shared by prepare and createLine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class Main_Script : MonoBehaviour {

	/// <summary>
	/// Maps a world coordinate to a grid index on one axis. "x" takes the column from position +
	/// xLatarNow and "y" takes the row from position - yLatarNow; each is divided by tileSize and
	/// rounded to the nearest cell. For example, if xLatarNow were 383, x = -383 gives column 0 and
	/// x = -383 + tileSize gives column 1. Because of the absolute value, a point a little past the
	/// top or left edge still rounds to index 0.
	/// </summary>
	public int checkMatrix(float position, string section){
        switch (section)
		{
			case "x":
                return (int)Mathf.Round(Mathf.Abs(position + xLatarNow) / ConstantScript.tileSize);
	        case "y":
				return (int)Mathf.Round(Mathf.Abs(position - yLatarNow) / ConstantScript.tileSize);
        }
		// Any other section string yields -1.
		return -1;
	}
	
    IEnumerator addJalur(){
        // Vector from the last processed drag point to the current one. The larger of its two axis
        // lengths sets how many sub-steps are needed.
        float selisihX = akhirDrag.x - awalDrag.x;
        float selisihY = akhirDrag.y - awalDrag.y;
        if(Mathf.Abs(selisihX) > Mathf.Abs(selisihY)){
            reference = Mathf.Abs(selisihX);
        }else{
            reference = Mathf.Abs(selisihY);
        }
        // The ceiling keeps each sub-step at most jarak_toleransi long along the dominant axis.
        // Example: selisihX 100, selisihY 30 and jarak_toleransi 40 give 3 steps of (33.3, 10). A
        // drag of zero length gives 0 steps, so the loop does nothing.
        int step = (int)Mathf.Ceil(reference/jarak_toleransi);
        float stepX = selisihX / step;
        float stepY = selisihY / step;

        // awalDrag itself is advanced, so after the loop it holds the last point processed and the
        // next call continues from there.
        for(int i = 0 ; i < step ; ++i){
            awalDrag.x += stepX;
            awalDrag.y += stepY;
            // The point must lie inside the board limits widened by 64 units on every side. The x
            // test uses -xLatarNow as the left edge and the y test uses yLatarNow as the top.
            if(awalDrag.x > -1*xLatarNow - 64 && awalDrag.x < xLimitLatar + 64 && awalDrag.y < yLatarNow + 64 && awalDrag.y > yLimitLatar - 64 ){
                //kalo match sama jalur sebelumnya
                if(jalur.Count > 1 && jalur[jalur.Count-2] == emptyObj[checkMatrix(awalDrag.y, "y"), checkMatrix(awalDrag.x,"x")]){
                    // Stepping onto the cell before the last one means the drag went back. The
                    // last path cell is always removed, but its segment is removed only when
                    // myLine is no more than one entry shorter than jalur.
                    if((jalur.Count - myLine.Count) <= 1){
                        Destroy(myLine[myLine.Count-1].gameObject);
                        if(myLine.Count > 1){
                            // Adds 2 back to the previous segment's frame, undoing the -2 that
                            // createLine applied when the removed segment was drawn.
                            myLine[myLine.Count-2].SetCurFrame(curFrameLine[curFrameLine.Count-2]+2);
                            curFrameLine[curFrameLine.Count-2] += 2;
                        }
                        // myLine and curFrameLine shrink together so their indices stay aligned.
                        myLine.RemoveAt(myLine.Count-1);
                        curFrameLine.RemoveAt(curFrameLine.Count-1);
                    }
                    jalur.RemoveAt(jalur.Count-1);
					idxJalur--;
					
                }
                //kalo match sama jalur beda ya dipakai
                if(jalur[jalur.Count-1] != emptyObj[checkMatrix(awalDrag.y, "y"), checkMatrix(awalDrag.x,"x")] ){
					jalur.Add(emptyObj[checkMatrix(awalDrag.y, "y"), checkMatrix(awalDrag.x,"x")]);
                    createLine();
                }                
            }
            else{
                // Outside the board, the door is appended only if the last path cell sits at
                // koorPintuY, koorPintuX and checkDoor accepts the drag point.
                if(checkMatrix(jalur[jalur.Count-1].transform.position.y, "y") == koorPintuY){
                    if(checkMatrix(jalur[jalur.Count-1].transform.position.x,"x") == koorPintuX ){
                        if(checkDoor()){
                            jalur.Add(door);
                            createLine();
                        }
                    }
                }
                if(checkMatrix(jalur[jalur.Count-1].transform.position.y, "y") == doorLeverY){
                    if(checkMatrix(jalur[jalur.Count-1].transform.position.x,"x") == doorLeverX ){
                        // The lever is also skipped when it is already the last entry, so repeated
                        // steps past the edge don't append it twice.
                        if(jalur[jalur.Count-1] != doorLever && checkDoorLever() ){
                            jalur.Add(doorLever);
                            createLine();
                        }
                    }
                }
                // The sub-step that left the board is undone and the loop stops. awalDrag
                // therefore stays on the last point inside, and the remaining sub-steps are
                // dropped.
                awalDrag.x -= stepX;
                awalDrag.y -= stepY;
                break;
            }
        }
        // All the work runs before this yield, in the frame where the coroutine starts.
        yield return null;
    }
	
    /// <summary>
    /// Decides whether the drag point has reached the door from its side. For "atas" or "bawah" the
    /// point must lie within 64 units of the door's x and be below door.y + 23 ("atas") or above
    /// door.y - 23 ("bawah"). "kiri" and "kanan" apply the same test with the axes swapped. Any
    /// other arahkePintu value returns false.
    /// </summary>
    private bool checkDoor(){ //khusus door
        if(arahkePintu == "atas" || arahkePintu == "bawah")
        {
            if(awalDrag.x > door.transform.position.x - 64){
                if(awalDrag.x < door.transform.position.x + 64){
                    if(arahkePintu == "atas"){
                        if(awalDrag.y < door.transform.position.y + 23){
                            return true;
                        }
                    }
                    else if( arahkePintu == "bawah"){
                        if(awalDrag.y > door.transform.position.y - 23){
                            return true;
                        }
                    }
                }
            }
        }
        else if(arahkePintu == "kiri" || arahkePintu == "kanan"){
            if(awalDrag.y > door.transform.position.y - 64){
                if(awalDrag.y < door.transform.position.y + 64){
                    if(arahkePintu == "kiri"){
                        if(awalDrag.x < door.transform.position.x + 23){
                            return true;
                        }
                    }
                    else if( arahkePintu == "kanan"){
                        if(awalDrag.x > door.transform.position.x - 23){
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same shape of test as checkDoor, using arahDoorLever and a 20-unit margin. The vertical
    /// cases face the other way: "atas" needs y above lever.y - 20 and "bawah" needs y below
    /// lever.y + 20. The horizontal cases keep checkDoor's sense.
    /// </summary>
    private bool checkDoorLever(){
        if(arahDoorLever == "atas" || arahDoorLever == "bawah")
        {
            if(awalDrag.x > doorLever.transform.position.x - 64){
                if(awalDrag.x < doorLever.transform.position.x + 64){
                    if(arahDoorLever == "atas"){
                        if(awalDrag.y > doorLever.transform.position.y - 20){
                            return true;
                        }
                    }
                    else if( arahDoorLever == "bawah"){
                        if(awalDrag.y < doorLever.transform.position.y + 20){
                            return true;
                        }
                    }
                }
            }
        }
        else if(arahDoorLever == "kiri" || arahDoorLever == "kanan"){
            if(awalDrag.y > doorLever.transform.position.y - 64){
                if(awalDrag.y < doorLever.transform.position.y + 64){
                    if(arahDoorLever == "kiri"){
                        if(awalDrag.x < doorLever.transform.position.x + 20){
                            return true;
                        }
                    }
                    else if( arahDoorLever == "kanan"){
                        if(awalDrag.x > doorLever.transform.position.x - 20){
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    void createLine(){

        float angle = 0;
        bool additionalFlag = false;
        UIButtonMaxi obj = null;
        // A one-entry path starts its segment at swine when modePatroli is false; otherwise the
        // segment starts at the previous path entry.
        if(jalur.Count == 1){
            if(!modePatroli){
                obj = swine;
            }
        }
        else{
            obj = jalur[jalur.Count-2];
        }

        // Horizontal placement is tested first, so a target that differs on both axes gets a
        // horizontal segment. The segment is placed 64 units from the start object toward the
        // target.
        if(jalur[jalur.Count-1].transform.position.x > obj.transform.position.x){      //to right
            dx = obj.transform.position.x + 64;
            dy = obj.transform.position.y ;
            // A door or lever target pulls the segment 10 units back toward the start. It also
            // uses frame 1 instead of 2, or 4 instead of 5 for vertical segments.
            if(jalur[jalur.Count-1] == door || jalur[jalur.Count-1] == doorLever){
                dx -= 10;
                idxFrame  = 1;
            }
            else{
                idxFrame = 2;
            }
            additionalFlag = false;
        }
        else if(jalur[jalur.Count-1].transform.position.x < obj.transform.position.x){    //to left
            dx = obj.transform.position.x - 64;
            dy = obj.transform.position.y ;
            if(jalur[jalur.Count-1] == door || jalur[jalur.Count-1] == doorLever){
                dx += 10;
                idxFrame  = 1;
            }
            else{
                idxFrame = 2;
            }
            // Leftward and downward segments are the rightward and upward frames rotated by 180
            // degrees.
            additionalFlag = true;
            angle = 180;
        }
        else  if(jalur[jalur.Count-1].transform.position.y < obj.transform.position.y){
            dx = obj.transform.position.x;
            dy = obj.transform.position.y - 64;
            if(jalur[jalur.Count-1] == door || jalur[jalur.Count-1] == doorLever){
                dy += 10;
                idxFrame = 4;
            }
            else{
                idxFrame = 5;
            }
            additionalFlag = true;
            angle = 180;
        }
        else if(jalur[jalur.Count-1].transform.position.y > obj.transform.position.y){
            dx = obj.transform.position.x;
            dy = obj.transform.position.y + 64;
            if(jalur[jalur.Count-1] == door || jalur[jalur.Count-1] == doorLever){
                dy -= 10;
                idxFrame = 4;
            }
            else{
                idxFrame = 5;
            }
            additionalFlag = false;
        }
        else{
            print("tidak create line karena tidak ketemu posisi line yg cocok");
        }

        // Each segment is a fresh instance of the "InGame/line" resource, placed at z 801 under
        // the "allLine" object.
        newLine = ((GameObject)Instantiate(Resources.Load("InGame/line"))).GetComponent<PackedSprite>();
        newLine.transform.position = new Vector3(dx, dy, 801);
        newLine.transform.parent = GameObject.Find("allLine").transform;
        if(additionalFlag){
            newLine.transform.Rotate(0, 0, angle);
        }
        myLine.Add(newLine);
        // The animation is started and then held on idxFrame. curFrameLine records that frame at
        // the same index as the segment.
        myLine[myLine.Count-1].PlayAnim(0);
        myLine[myLine.Count-1].SetCurFrame(idxFrame);
		curFrameLine.Add(idxFrame);
        if(myLine.Count>1){
            // The previous segment's frame is lowered by 2, e.g. from 2 to 0 or from 5 to 3.
            // addJalur adds the 2 back when this new segment is removed.
            myLine[myLine.Count-2].SetCurFrame(curFrameLine[curFrameLine.Count-2]-2);
		    curFrameLine[curFrameLine.Count-2] -= 2;
        }

    }

    /// <summary>
    /// Returns the index of the first teks entry whose position matches obj after each coordinate
    /// is rounded, so 10.4 and 9.6 count as equal. Returns -1 if none matches.
    /// </summary>
    public int cekIdxItem(GameObject obj){
        for(int i = 0; i < teks.Count; ++i){
            if(Mathf.Round(teks[i].transform.position.x) == Mathf.Round(obj.transform.position.x)){
                if(Mathf.Round(teks[i].transform.position.y) == Mathf.Round(obj.transform.position.y)){
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Clears the swine's animation-complete callback and sets animation index 3 to loop.
    /// </summary>
    public void changeSwineAnim (SpriteBase spr){
        swine.SetAnimCompleteDelegate(null);
        swine.AnimasiAnimCode[3].loop = true;
    }


    /// <summary>
    /// Sets the board size, origin and limits for gameMode 1 (p 7, l 5) or gameMode 2 (p 10, l 8),
    /// then builds the grids. Any other mode keeps the existing p, l and origin values and creates
    /// no empty objects.
    /// </summary>
    private void prepare(){
        ////p=x l=y
        if(gameMode == 1){
            p = 7;
            l = 5;
            xLatarNow = xKecil;
            yLatarNow = yKecil;
            xLimitLatar = limitXKecil;
            yLimitLatar = limitYKecil;
        }
        else if(gameMode == 2){
            p = 10;
            l = 8;
            xLatarNow = xBesar;
            yLatarNow = yBesar;
            xLimitLatar = limitXBesar;
            yLimitLatar = limitYBesar;
        }
        // The arrays are indexed [row, column] like emptyObj, which matches the y-then-x
        // checkMatrix lookups in addJalur.
        map = new int[l, p];
        saveMap = new int[l, p];
        mapObj = new GameObject[l, p];

        for (int ix = 0; ix < l; ++ix) {
            for (int iy = 0; iy < p; ++iy) {
                map[ix, iy] = 0;
            }
        }

        if(gameMode == 1){
            dx = -383;
            dy = 257;
            //inisialisasi emptyobject lvl kecil
            emptyObj = new UIButtonMaxi[l, p];
            for (int ix = 0; ix < l; ++ix) {
                for (int iy = 0; iy < p; ++iy) {
                    // Cells are laid out row by row from the top-left corner at (-383, 257), at z
                    // 850. x grows by tileSize per column and y falls by tileSize per row, with dx
                    // reset at the end of each row.
                    emptyObj[ix, iy] = Instantiate(Resources.Load("InGame/emptyObj", typeof(UIButtonMaxi)), new Vector3(dx, dy, 850), Quaternion.identity) as UIButtonMaxi;
                    emptyObj[ix,iy].transform.parent = GameObject.Find("allEmptyObj").transform;
                    dx += ConstantScript.tileSize;
                }
                dx = -383;
                dy -= ConstantScript.tileSize;
            }
            dx = -511;
            dy = 385;
            // The second grid has two more rows and two more columns and starts at (-511, 385),
            // 128 units further up and left, at z 900.
            secEmptyObj = new UIButtonMaxi[l + 2, p + 2];
            for (int ix = 0; ix < l + 2; ++ix) {
                for (int iy = 0; iy < p + 2; ++iy) {
                    secEmptyObj[ix, iy] = Instantiate(Resources.Load("InGame/emptyObj", typeof(UIButtonMaxi)), new Vector3(dx, dy, 900), Quaternion.identity) as UIButtonMaxi;
                    secEmptyObj[ix,iy].transform.parent = GameObject.Find("allSecEmptyObj").transform;
                    dx += ConstantScript.tileSize;
                }
                dx = -511;
                dy -= ConstantScript.tileSize;
            }
        }
        else if(gameMode == 2){
            // Same layout for mode 2, starting from (-576, 450). Its larger second grid starts
            // from (-704, 578).
            dx = -576;
            dy = 450;
            //inisialisasi emptyobject lvl besar
            emptyObj = new UIButtonMaxi[l, p];
            for (int ix = 0; ix < l; ++ix) {
                for (int iy = 0; iy < p; ++iy) {
                    emptyObj[ix, iy] = Instantiate(Resources.Load("InGame/emptyObj", typeof(UIButtonMaxi)), new Vector3(dx, dy, 850), Quaternion.identity) as UIButtonMaxi;
                    emptyObj[ix,iy].transform.parent = GameObject.Find("allEmptyObj").transform;
                    dx += ConstantScript.tileSize;
                }
                dx = -576;
                dy -= ConstantScript.tileSize;
            }
            dx = -704;
            dy = 578;
            secEmptyObj = new UIButtonMaxi[l + 2, p + 2];
            for (int ix = 0; ix < l + 2; ++ix) {
                for (int iy = 0; iy < p + 2; ++iy) {
                    secEmptyObj[ix, iy] = Instantiate(Resources.Load("InGame/emptyObj", typeof(UIButtonMaxi)), new Vector3(dx, dy, 900), Quaternion.identity) as UIButtonMaxi;
                    secEmptyObj[ix,iy].transform.parent = GameObject.Find("allSecEmptyObj").transform;
                    dx += ConstantScript.tileSize;
                }
                dx = -704;
                dy -= ConstantScript.tileSize;
            }
        }
    }
}
