/*
 * Handles the editor and play-time actions for the door, the two levers, the swine, the lasers and
 * the swine's drawn path, all sharing fields of the partial Main_Script class. The editor handlers
 * act only while onLevelEditor is set, startPlay is clear and no rotate or patrol mode is on; most
 * of them move an object to the cursor and raise a move flag. In play, klikSwine starts a new path
 * from the swine's cell, and cekJalur later checks that path step by step. blhKlik gates play
 * clicks: klikSwine and cekJalur clear it, and cekJalur sets it again when a path fails.
 * turnOffLaser and turnOnLaser collapse or rebuild every laser beam and its collider, and keep
 * laserOn in step.
 */
using UnityEngine;
using System;

public partial class Main_Script : MonoBehaviour
{
	void changeDoor(IUIObject obj)
	{
		// The same editor guard is used by every editor handler here except klikSwine, which
		// allows rotate mode.
		if(onLevelEditor && !startPlay && !modeRotate && !modePatroli)
		{
			doorBut.playAnimCode(0);
			// Door frames come in pairs: an even frame is the open look and the next odd frame is
			// the closed look. For example, frame 4 sets doorClosed and goes to frame 5, and frame
			// 5 clears it and goes back to frame 4.
			if(door.GetCurrentFrame() % 2 == 0)
			{
				doorClosed = true;
				door.gotoAndStop(door.GetCurrentFrame() + 1);
			}
			else
			{
				doorClosed = false;
				door.gotoAndStop(door.GetCurrentFrame() - 1);
			}
		}
	}
	
	void klikDoor(IUIObject obj)
	{
		if(onLevelEditor && !startPlay && !modeRotate && !modePatroli)
		{
			// Only x and y come from the cursor; the door keeps its own z so its depth order is
			// unchanged.
			Vector3 awal = cam.ScreenToWorldPoint(Input.mousePosition);
			door.transform.position = new Vector3(awal.x, awal.y, door.transform.position.z);
			moveDoor = true;
		}
	}
	
	void klikDoorLever(IUIObject obj)
	{
		if(onLevelEditor && !startPlay && !modeRotate && !modePatroli)
		{
			Vector3 awal = cam.ScreenToWorldPoint(Input.mousePosition);
			doorLever.transform.position = new Vector3(awal.x, awal.y, doorLever.transform.position.z);
			moveDoorLever = true;
		}
	}
	
	void klikLaserLever(IUIObject obj)
	{
		if(onLevelEditor && !startPlay && !modeRotate && !modePatroli)
		{
			Vector3 awal = cam.ScreenToWorldPoint(Input.mousePosition);
			laserLever.transform.position = new Vector3(awal.x, awal.y, laserLever.transform.position.z);
			moveLaserLever = true;
		}
	}
	
	void klikSwine(IUIObject obj)
	{
		// Unlike the other editor handlers, this one allows rotate mode, where a click turns the
		// swine instead of picking it up.
		if(onLevelEditor && !startPlay && !modePatroli)
		{
			if(!modeRotate)
			{
				// Both indices stay -1 unless the swine's rounded x differs from -780.
				idxSwineXBef = -1;
				idxSwineYBef = -1;
				if(Mathf.Round(swine.transform.position.x) != -780f)
				{
					// The tile index is the absolute offset from the background origin divided by
					// the tile size, truncated toward zero. For example, if x + xLatarNow is -250
					// and the tile size is 100, the index is 2.
					idxSwineXBef = (int)(Mathf.Abs(swine.transform.position.x + xLatarNow) / ConstantScript.tileSize);
					idxSwineYBef = (int)(Mathf.Abs(swine.transform.position.y - yLatarNow) / ConstantScript.tileSize);
				}
				Vector3 awal = cam.ScreenToWorldPoint(Input.mousePosition);
				// The swine is forced to z 800 while being moved, whatever its earlier depth.
				swine.transform.position = new Vector3(awal.x, awal.y, 800f);
				moveSwine = true;
			}
			else
			{
				// Each click turns the swine by another 90 degrees, so four clicks go through all
				// four directions and return to the start.
				swine.transform.Rotate(0,0,90);
				// eulerAngles.z is in [0,360), but rounding can give 360 from a value such as
				// 359.6; the % 360 maps that back to the 0 case. Angles that do not round to a
				// multiple of 90 leave both direction fields unchanged.
				if(Mathf.RoundToInt(swine.transform.eulerAngles.z) % 360 == 0)
					tempArahSwine = arahSwine = "bawah";
				else if(Mathf.RoundToInt(swine.transform.eulerAngles.z) == 90)
					tempArahSwine = arahSwine = "kanan";
				else if(Mathf.RoundToInt(swine.transform.eulerAngles.z) == 180)
					tempArahSwine = arahSwine = "atas";
				else if(Mathf.RoundToInt(swine.transform.eulerAngles.z) == 270)
					tempArahSwine = arahSwine = "kiri";
			}
		}
		else if(blhKlik && !isZooming)
		{
			// Any idle animation still queued by name is cancelled, so it cannot play over the new
			// path.
			CancelInvoke("quietSwine");
			swine.gotoAndStop(0);
			arahSwine = string.Empty;
			// Further swine clicks stay blocked until cekJalur sets blhKlik again.
			blhKlik = false;
			
			idxJalur = 0;
			jalur.Clear();
			myLine.Clear();
			curFrameLine.Clear();
			// A new path always starts with the swine's own cell, indexed row (koorSwineY) first
			// and column (koorSwineX) second. cekJalur compares every later entry with the one
			// before it.
			jalur.Add(emptyObj[koorSwineY, koorSwineX]);
			idxJalur = 0;
			
			Vector3 awal = cam.ScreenToWorldPoint(Input.mousePosition);
			check.transform.position = new Vector3(awal.x, awal.y, 850);
			// awalDrag records where the drag began, on the check marker at depth 850.
			awalDrag = check.transform.position;
			check.Hide(false);
			dragJalur = true;
		}
	}
	
	void turnOffLaser()
	{
		laserOn = false;
		// Every laser is collapsed the same way whatever its direction. A laser whose arahLaser is
		// not one of the four known values is left unchanged.
		for(int p = 0; p < laserInGame.Count; p++)
		{
			if(laserInGame[p].gameObject.GetComponent<laser_script>().arahLaser == "atas")
			{
				LineRenderer[] obj = laserInGame[p].gameObject.GetComponentsInChildren<LineRenderer>();
				// Both end points are set to the line's own x,y at z 1000, so the beam becomes a
				// single point at that depth.
				obj[0].SetPosition(0, new Vector3(obj[0].transform.position.x, obj[0].transform.position.y, 1000f));
				obj[0].SetPosition(1, new Vector3(obj[0].transform.position.x, obj[0].transform.position.y, 1000f));
				// A zero-size collider means the turned-off beam no longer detects anything.
				obj[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(0f, 0f, 0f);
			}
			else if(laserInGame[p].gameObject.GetComponent<laser_script>().arahLaser == "bawah")
			{
				LineRenderer[] obj = laserInGame[p].gameObject.GetComponentsInChildren<LineRenderer>();
				obj[0].SetPosition(0, new Vector3(obj[0].transform.position.x, obj[0].transform.position.y, 1000f));
				obj[0].SetPosition(1, new Vector3(obj[0].transform.position.x, obj[0].transform.position.y, 1000f));
				obj[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(0f, 0f, 0f);
			}
			else if(laserInGame[p].gameObject.GetComponent<laser_script>().arahLaser == "kiri")
			{
				LineRenderer[] obj = laserInGame[p].gameObject.GetComponentsInChildren<LineRenderer>();
				obj[0].SetPosition(0, new Vector3(obj[0].transform.position.x, obj[0].transform.position.y, 1000f));
				obj[0].SetPosition(1, new Vector3(obj[0].transform.position.x, obj[0].transform.position.y, 1000f));
				obj[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(0f, 0f, 0f);
			}
			else if(laserInGame[p].gameObject.GetComponent<laser_script>().arahLaser == "kanan")
			{
				LineRenderer[] obj = laserInGame[p].gameObject.GetComponentsInChildren<LineRenderer>();
				obj[0].SetPosition(0, new Vector3(obj[0].transform.position.x, obj[0].transform.position.y, 1000f));
				obj[0].SetPosition(1, new Vector3(obj[0].transform.position.x, obj[0].transform.position.y, 1000f));
				obj[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(0f, 0f, 0f);
			}
		}	
	}
	
	void turnOnLaser()
	{
		laserOn = true;
		justOn = true;
		// waitingLaser runs 2 seconds after the lasers come on. justOn stays set at least until
		// then.
		Invoke("waitingLaser", 2.0f);
		for(int p = 0; p < laserInGame.Count; p++)
		{
			if(laserInGame[p].gameObject.GetComponent<laser_script>().arahLaser == "atas")
			{
				int x = laserInGame[p].gameObject.GetComponent<laser_script>().laserX;
				LineRenderer[] obj = laserInGame[p].gameObject.GetComponentsInChildren<LineRenderer>();
				// The laserCheck state is reset before the beam is rebuilt. objekPos is put 1000
				// units away, with the sign along the beam's axis matching its direction: +y for
				// up, -y for down, -x for left, +x for right.
				obj[0].GetComponent<laserCheck>().objekCol = null;
				obj[0].GetComponent<laserCheck>().onCek = false;
				obj[0].GetComponent<laserCheck>().objekPos = new Vector3(1000f,1000f,1000f);
				// The beam starts 15 units from the laser's centre in the direction it faces. It
				// ends 50 units short of a secEmptyObj cell in row 0, whose column index is laserX
				// + 1.
				obj[0].SetPosition(0, new Vector3(laserInGame[p].transform.position.x, laserInGame[p].transform.position.y + 15, 810f));
				obj[0].SetPosition(1, new Vector3(laserInGame[p].transform.position.x, secEmptyObj[0, x+1].transform.position.y - 50, 810f));
				// line1 and line2 repeat the two LineRenderer end points, so laserCheck keeps the
				// same segment that is drawn.
				obj[0].gameObject.GetComponent<laserCheck>().line1.x = laserInGame[p].transform.position.x;
				obj[0].gameObject.GetComponent<laserCheck>().line1.y = laserInGame[p].transform.position.y + 15;
				obj[0].gameObject.GetComponent<laserCheck>().line1.z = 810f;
				obj[0].gameObject.GetComponent<laserCheck>().line2.x = laserInGame[p].transform.position.x;
				obj[0].gameObject.GetComponent<laserCheck>().line2.y = secEmptyObj[0, x+1].transform.position.y - 50;
				obj[0].gameObject.GetComponent<laserCheck>().line2.z = 810f;
				// eulerAngles.z - 2 * eulerAngles.z is simply -z. The child's local rotation
				// therefore cancels the laser's own z rotation.
				obj[0].transform.localEulerAngles = new Vector3(0,0,laserInGame[p].transform.eulerAngles.z - 2 * laserInGame[p].transform.eulerAngles.z);
				obj[0].transform.localPosition = new Vector3(0,0,0);
				obj[0].gameObject.GetComponent<BoxCollider>().center = new Vector3(0,obj[0].gameObject.GetComponent<laserCheck>().line1.y+2*obj[0].gameObject.GetComponent<laserCheck>().line2.y,-30);
				// Only game modes 1 and 2 set a collider size. In any other mode the size stays as
				// it was, which is zero after turnOffLaser.
				if(gameMode == 1)
					obj[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(3, 650f, 70); 
				else if(gameMode == 2)
					obj[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(3, 1000f, 70); 
			}
			else if(laserInGame[p].gameObject.GetComponent<laser_script>().arahLaser == "bawah")
			{
				int x = laserInGame[p].gameObject.GetComponent<laser_script>().laserX;
				LineRenderer[] obj = laserInGame[p].gameObject.GetComponentsInChildren<LineRenderer>();
				obj[0].GetComponent<laserCheck>().objekCol = null;
				obj[0].GetComponent<laserCheck>().onCek = false;
				obj[0].GetComponent<laserCheck>().objekPos = new Vector3(1000f,-1000f,1000f);
				obj[0].SetPosition(0, new Vector3(laserInGame[p].transform.position.x, laserInGame[p].transform.position.y - 15, 810f));
				obj[0].SetPosition(1, new Vector3(laserInGame[p].transform.position.x, secEmptyObj[l+1, x+1].transform.position.y + 50, 810f));
				obj[0].gameObject.GetComponent<laserCheck>().line1.x = laserInGame[p].transform.position.x;
				obj[0].gameObject.GetComponent<laserCheck>().line1.y = laserInGame[p].transform.position.y - 15;
				obj[0].gameObject.GetComponent<laserCheck>().line1.z = 810f;
				obj[0].gameObject.GetComponent<laserCheck>().line2.x = laserInGame[p].transform.position.x;
				obj[0].gameObject.GetComponent<laserCheck>().line2.y = secEmptyObj[l+1, x+1].transform.position.y + 50;
				obj[0].gameObject.GetComponent<laserCheck>().line2.z = 810f;
				obj[0].transform.localEulerAngles = new Vector3(0,0,laserInGame[p].transform.eulerAngles.z - 2 * laserInGame[p].transform.eulerAngles.z);
				obj[0].transform.localPosition = new Vector3(0,0,0);
				obj[0].gameObject.GetComponent<BoxCollider>().center = new Vector3(0,obj[0].gameObject.GetComponent<laserCheck>().line1.y+2*obj[0].gameObject.GetComponent<laserCheck>().line2.y,-30);
				if(gameMode == 1)
					obj[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(3, 650f, 70); 
				else if(gameMode == 2)
					obj[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(3, 1000f, 70); 
			}
			else if(laserInGame[p].gameObject.GetComponent<laser_script>().arahLaser == "kiri")
			{
				// Horizontal beams use the laser's row (laserY) instead of its column. They end 50
				// units short of a border cell in secEmptyObj.
				int y = laserInGame[p].gameObject.GetComponent<laser_script>().laserY;
				LineRenderer[] obj = laserInGame[p].gameObject.GetComponentsInChildren<LineRenderer>();
				obj[0].GetComponent<laserCheck>().objekCol = null;
				obj[0].GetComponent<laserCheck>().onCek = false;
				obj[0].GetComponent<laserCheck>().objekPos = new Vector3(-1000f,1000f,1000f);
				obj[0].SetPosition(0, new Vector3(laserInGame[p].transform.position.x - 15, laserInGame[p].transform.position.y, 810f));
				obj[0].SetPosition(1, new Vector3(secEmptyObj[y+1, 0].transform.position.x + 50, laserInGame[p].transform.position.y, 810f));
				obj[0].gameObject.GetComponent<laserCheck>().line1.x = laserInGame[p].transform.position.x - 15;
				obj[0].gameObject.GetComponent<laserCheck>().line1.y = laserInGame[p].transform.position.y;
				obj[0].gameObject.GetComponent<laserCheck>().line1.z = 810f;
				obj[0].gameObject.GetComponent<laserCheck>().line2.x = secEmptyObj[y+1, 0].transform.position.x + 50;
				obj[0].gameObject.GetComponent<laserCheck>().line2.y = laserInGame[p].transform.position.y;
				obj[0].gameObject.GetComponent<laserCheck>().line2.z = 810f;
				obj[0].transform.localEulerAngles = new Vector3(0,0,laserInGame[p].transform.eulerAngles.z - 2 * laserInGame[p].transform.eulerAngles.z);
				obj[0].transform.localPosition = new Vector3(0,0,0);
				obj[0].gameObject.GetComponent<BoxCollider>().center = new Vector3(obj[0].gameObject.GetComponent<laserCheck>().line1.x+2*obj[0].gameObject.GetComponent<laserCheck>().line2.x,0,-30);
				// Horizontal colliders are long in x and 3 units thin in y, the reverse of the
				// vertical beams above.
				if(gameMode == 1)
					obj[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(900, 3f, 70); 
				else if(gameMode == 2)
					obj[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(1250, 3f, 70);
			}
			else if(laserInGame[p].gameObject.GetComponent<laser_script>().arahLaser == "kanan")
			{
				int y = laserInGame[p].gameObject.GetComponent<laser_script>().laserY;
				LineRenderer[] obj = laserInGame[p].gameObject.GetComponentsInChildren<LineRenderer>();
				obj[0].GetComponent<laserCheck>().objekCol = null;
				obj[0].GetComponent<laserCheck>().onCek = false;
				obj[0].GetComponent<laserCheck>().objekPos = new Vector3(1000f,1000f,1000f);
				obj[0].SetPosition(0, new Vector3(laserInGame[p].transform.position.x + 15, laserInGame[p].transform.position.y, 810f));
				obj[0].SetPosition(1, new Vector3(secEmptyObj[y+1, this.p+1].transform.position.x - 50, laserInGame[p].transform.position.y, 810f));
				obj[0].gameObject.GetComponent<laserCheck>().line1.x = laserInGame[p].transform.position.x + 15;
				obj[0].gameObject.GetComponent<laserCheck>().line1.y = laserInGame[p].transform.position.y;
				obj[0].gameObject.GetComponent<laserCheck>().line1.z = 810f;
				obj[0].gameObject.GetComponent<laserCheck>().line2.x = secEmptyObj[y+1, this.p+1].transform.position.x - 50;
				obj[0].gameObject.GetComponent<laserCheck>().line2.y = laserInGame[p].transform.position.y;
				obj[0].gameObject.GetComponent<laserCheck>().line2.z = 810f;
				obj[0].transform.localEulerAngles = new Vector3(0,0,laserInGame[p].transform.eulerAngles.z - 2 * laserInGame[p].transform.eulerAngles.z);
				obj[0].transform.localPosition = new Vector3(0,0,0);
				obj[0].gameObject.GetComponent<BoxCollider>().center = new Vector3(obj[0].gameObject.GetComponent<laserCheck>().line1.x+2*obj[0].gameObject.GetComponent<laserCheck>().line2.x,0,-30);
				if(gameMode == 1)
					obj[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(900, 3f, 70); 
				else if(gameMode == 2)
					obj[0].gameObject.GetComponent<BoxCollider>().size = new Vector3(1250, 3f, 70); 
			}
		}
	}
	
	public void quietSwine()
	{
		// quietSwine is started by name and cancelled by klikSwine. It plays the idle animation
		// only while clicks are still allowed, so it does nothing during path dragging or
		// checking.
		if(blhKlik)
		{
			swine.playAnimCode("diam");
			SC.playDiam();
		}
	}
	
	void help()
	{
		for(int p = 0; p < trappedSwine.Count; p++)
		{
			// Trapped swine that are hidden or already animating are skipped, so a running
			// animation is never restarted.
			if(!trappedSwine[p].IsHidden() && !trappedSwine[p].IsAnimating())
			{
				trappedSwine[p].playAnimCode("caught");
			}
		}
	}
	
	void cekJalur()
	{
		// Clicks stay blocked while the path is checked and, on success, while the swine follows
		// it.
		blhKlik = false;
		// tmp and idx are class fields and are not reset here, so checking resumes from tmp's
		// current value. tmp must be at least 1, because jalur[tmp - 1] is read. Both branches
		// apply the same test; each stops once tmp reaches jalur.Count.
		while(tmp <= jalur.Count)
		{
			if(tmp == idx)
			{
				if(tmp == jalur.Count)
				{
					break;	
				}
				// A step is valid if the two cells are one grid step apart (the x difference plus
				// the y difference in checkMatrix units equals 1), or if the entry is doorLever.
				// For example, a step from (2,3) to (2,4) is valid, but a diagonal step from (2,3)
				// to (3,4) gives 2 and ends the scan.
				if(Mathf.Abs(checkMatrix(jalur[tmp].transform.position.x, "x") - checkMatrix(jalur[tmp - 1].transform.position.x, "x")) +
				   Mathf.Abs(checkMatrix(jalur[tmp].transform.position.y, "y") - checkMatrix(jalur[tmp - 1].transform.position.y, "y")) == 1 ||
				   jalur[tmp] == doorLever)
				{
					tmp++;	
				}
				else
					break;
			}
			else if(tmp != jalur.Count)
			{
				if(Mathf.Abs(checkMatrix(jalur[tmp].transform.position.x, "x") - checkMatrix(jalur[tmp - 1].transform.position.x, "x")) +
				   Mathf.Abs(checkMatrix(jalur[tmp].transform.position.y, "y") - checkMatrix(jalur[tmp - 1].transform.position.y, "y")) == 1 ||
				   jalur[tmp] == doorLever)
				{
					tmp++;	
				}
				else
					break;
			}
			else
				break;
		}
		// tmp equals the count only if every step passed. In that case the move is counted and the
		// swine follows the path.
		if(tmp == jalur.Count)
		{
			countMove++;
			ikutJalur();
		}
		else
		{
			// When the path fails, every drawn line segment is destroyed. Entries that are already
			// null are skipped, and clicking is allowed again so a new path can be drawn.
			for(int i = 0; i < myLine.Count; i++)
			{
				if(myLine[i] != null)
				{
					Destroy(myLine[i].gameObject);
				}
			}
			myLine.Clear();
			blhKlik = true;
		}
	}
	
	public float getDegree(float x1, float y1, float x2, float y2)
	{
		// Returns the angle from (x1,y1) to (x2,y2) in degrees, in (-180,180]. For example, (0,0)
		// to (0,1) gives 90, (0,0) to (-1,0) gives 180, and (0,0) to (0,-1) gives -90.
		return Mathf.Atan2(y2-y1,x2-x1) * 180 / Mathf.PI;
	}
}
