/*
 * Builds a wolf's patrol route in the level editor as the player drags across the board. Each
 * tile, door or door lever the dragged collider enters is appended to the shared path list
 * `ms.jalur`. Re-entering the previous tile steps the path back instead. For each accepted step, a
 * line segment is spawned between the new tile and a reference point and added to the selected
 * wolf's `patrolLine`. The `delayCreateLine` coroutine then settles that segment a frame later. A
 * diagonal step puts the whole line into a "wrong" state that persists until backtracking removes
 * the diagonal segment.
 */
using UnityEngine;
using System.Collections;

public class cekTrigger : MonoBehaviour {

	private Main_Script ms;
	private UIButtonMaxi newLine;
	/// <summary>
	/// Scratch values for the segment being built: `OnTriggerEnter` sets them and `delayCreateLine`
	/// reads `dx`/`dy` after the frame ends.
	/// </summary>
	private float dx;
	private float dy;
	private float angle;
	private int idxFrame;
	/// <summary>
	/// `patrolLine` index of the first diagonal segment, or -1 when there is none; backtracking to
	/// this count clears the wrong state.
	/// </summary>
	private int idxWrong;
	
	private bool save;
	private bool rotate;
	/// <summary>
	/// Set once the wrong state has been applied, so the +1 frame shift in `delayCreateLine` is not
	/// repeated.
	/// </summary>
	private bool wrong;
	/// <summary>
	/// Set when a step is not to an adjacent tile; it blocks segment creation on later entries and
	/// the coroutine's finishing work.
	/// </summary>
	private bool stopCreate;
	
	// Use this for initialization
	void Start () {
		ms = GameObject.Find("Controller").GetComponent<Main_Script>();
	}
	
	void lateUpdate () {
	
	}
	
	/// <summary>
	/// Acts only while a route is being dragged in the editor's patrol mode; any other trigger
	/// contact is ignored.
	/// </summary>
	void OnTriggerEnter(Collider obj){
		
		if(ms.dragJalur && ms.onLevelEditor && ms.modePatroli){
			
			// An empty path means a new drag, so the wrong-way and stop state left by the previous
			// route is cleared.
			if(ms.jalur.Count == 0){
				ms.wrongWay = false;
				stopCreate = false;
				wrong = false;
				idxWrong = -1;
			}
			bool broken = false;
			
			// Looks the collider up in the `l` by `p` tile grid; `i` is the row and `j` the column
			// compared against the wolf's coordinates.
			for(int i=0;i<ms.l; i++){
				for(int j=0;j<ms.p; j++){
					if(ms.emptyObj[i,j].gameObject == obj.gameObject){
						// The first tile only bumps `idxJalur` and is not added to `jalur`, so on
						// such a path `idxJalur` runs one ahead of `jalur.Count`.
						if(ms.idxJalur == 0){
							ms.idxJalur += 1;
						}
						else if (ms.idxJalur == 1 || ms.jalur[ms.idxJalur-2] != obj.gameObject.GetComponent<UIButtonMaxi>()){
							bool pastiKeluar = false;
							if(ms.jalur.Count > 1){
								// Entering the second-to-last path tile means the drag moved
								// backwards, so the last entry is undone.
								if(ms.jalur[ms.jalur.Count-2] == obj.gameObject.GetComponent<UIButtonMaxi>()){
									pastiKeluar = true;
									if(ms.jalur[ms.jalur.Count-1] != ms.door && ms.jalur[ms.jalur.Count-1] != ms.doorLever){
										// A segment is removed only if the path is at most one
										// entry longer than the segment list. For example, 4 path
										// entries with 3 segments removes one, while 5 with 3 does
										// not.
										if((ms.jalur.Count-(ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count))<=1){						
											Destroy(ms.wolfSelected.GetComponent<wolf_script>().patrolLine[ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count-1].gameObject);
											if(ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count > 1){
												// Adds 2 to the new last segment's frame, undoing
												// the -2 that `delayCreateLine` applied when a later
												// segment followed it.
												ms.wolfSelected.GetComponent<wolf_script>().patrolLine[ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count-2].gotoAndStop(ms.wolfSelected.GetComponent<wolf_script>().patrolLine[ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count-2].GetCurrentFrame() + 2);				
											}
											ms.wolfSelected.GetComponent<wolf_script>().patrolLine.RemoveAt(ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count-1);
										}
										
										// If the removed segment was the first diagonal one, the
										// wrong state ends and every segment drops back by the one
										// frame it gained.
										if(ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count == idxWrong){
											ms.wrongWay = false;
											wrong = false;
											stopCreate = false;
											idxWrong = -1;
											for(int idx=0; idx <ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count; idx++){
												ms.wolfSelected.GetComponent<wolf_script>().patrolLine[idx].gotoAndStop(ms.wolfSelected.GetComponent<wolf_script>().patrolLine[idx].GetCurrentFrame() - 1);
											}
										}
									}
									ms.jalur.RemoveAt(ms.jalur.Count-1);
									ms.idxJalur -= 1;
								}
							}
							else if(ms.jalur.Count ==1 && ms.wolfSelected.GetComponent<wolf_script>().koorWolfY == i && ms.wolfSelected.GetComponent<wolf_script>().koorWolfX == j){
								pastiKeluar = true;		
								if(ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count > 0){
									Destroy(ms.wolfSelected.GetComponent<wolf_script>().patrolLine[0].gameObject);
									ms.wolfSelected.GetComponent<wolf_script>().patrolLine.RemoveAt(0);
								}
								ms.jalur.RemoveAt(0);
								ms.idxJalur-=1;
							}
							
							// `ms.idx` records whether the path started on the wolf's own tile (1)
							// or elsewhere (0). This runs before the backtrack return.
							if(ms.idxJalur==1){
								if(ms.wolfSelected.GetComponent<wolf_script>().koorWolfY == i && ms.wolfSelected.GetComponent<wolf_script>().koorWolfX == j){
									ms.idx = 1;
								}
								else{
									ms.idx = 0;
								}
							}
							if(pastiKeluar==true){
								return;
							}
							
							ms.jalur.Add(obj.gameObject.GetComponent<UIButtonMaxi>());
							ms.idxJalur ++;
							
							if(!stopCreate){
								// When the path started on the wolf's tile, that tile gets no
								// segment of its own, so segments begin only from the third step.
								if(ms.idx==0 || (ms.idx == 1 && ms.idxJalur > 2)){
									UIButtonMaxi pengurang;
									
									// The first segment is measured from the selected wolf's
									// button; later steps from a start off the wolf measure from
									// the previous path tile.
									if((ms.idxJalur==2 && ms.idx == 0)||((ms.idxJalur>2 && ms.idx==1))){
										if(!ms.modePatroli){
											pengurang = ms.swine;
										}
										else{
											pengurang = ms.wolfSelected.GetComponent<UIButtonMaxi>();
										}
									}
									else{
										pengurang = ms.jalur[ms.jalur.Count-2];
									}
								
									// A one-pass block, so `break` can end the direction checks
									// once one matches.
									do{
									// New tile one tile to the right: the segment is placed 64
									// units right of the reference with frame 2 (3 when wrong) and
									// no rotation; left uses the same frames rotated 180.
									if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.x - pengurang.transform.position.x) == ConstantScript.tileSize){ 
										if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.y - pengurang.transform.position.y) == 0){ 
											dx = pengurang.transform.position.x+64;
											dy = pengurang.transform.position.y;
											if(!wrong){
												idxFrame = 2;
											}
											else{
												idxFrame = 3;
											}
											rotate = false;
											break;
										}
									}
									if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.x - pengurang.transform.position.x) == -ConstantScript.tileSize){ 
										if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.y - pengurang.transform.position.y) == 0){ 
											dx = pengurang.transform.position.x-64;
											dy = pengurang.transform.position.y;
											if(!wrong){
												idxFrame = 2;
											}
											else{
												idxFrame = 3;
											}
											rotate = true;
											angle = 180;
											break;
										}
									}
									if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.x - pengurang.transform.position.x) == 0){ 
										if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.y - pengurang.transform.position.y) == -ConstantScript.tileSize){ 
											dx = pengurang.transform.position.x;
											dy = pengurang.transform.position.y-64;
											if(!wrong){
												idxFrame = 6;
											}
											else{
												idxFrame = 7;
											}
											rotate = true;
											angle = 180;
											break;
										}
									}
									if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.x - pengurang.transform.position.x) == 0){ 
										if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.y - pengurang.transform.position.y) == ConstantScript.tileSize){ 
											dx = pengurang.transform.position.x;
											dy = pengurang.transform.position.y+64;
											if(!wrong){
												idxFrame = 6;
											}
											else{
												idxFrame = 7;
											}
											rotate = false;
											break;
										}
									}
									// Each of the four diagonals uses frame 8 with its own
									// rotation, and records where the first diagonal segment sits
									// in `patrolLine`.
									if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.x - pengurang.transform.position.x) == ConstantScript.tileSize){ 
										if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.y - pengurang.transform.position.y) == -ConstantScript.tileSize){ 
											dx = pengurang.transform.position.x+64;
											dy = pengurang.transform.position.y-64;
											idxFrame = 8;
											rotate = false;	
											if(idxWrong == -1){
												idxWrong = ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count;
											}
											break;
										}
									}
									if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.x - pengurang.transform.position.x) == ConstantScript.tileSize){ 
										if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.y - pengurang.transform.position.y) == ConstantScript.tileSize){ 
											dx = pengurang.transform.position.x+64;
											dy = pengurang.transform.position.y+64;
											idxFrame = 8;
											rotate = true;	
											angle = 90;
											if(idxWrong == -1){
												idxWrong = ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count;
											}
											break;
										}
									}
									if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.x - pengurang.transform.position.x) == -ConstantScript.tileSize){ 
										if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.y - pengurang.transform.position.y) == ConstantScript.tileSize){ 
											dx = pengurang.transform.position.x-64;
											dy = pengurang.transform.position.y+64;
											idxFrame = 8;
											rotate = true;	
											angle = 180;
											if(idxWrong == -1){
												idxWrong = ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count;
											}
											break;
										}
									}
									if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.x - pengurang.transform.position.x) == -ConstantScript.tileSize){ 
										if(Mathf.Round(ms.jalur[ms.jalur.Count-1].transform.position.y - pengurang.transform.position.y) == -ConstantScript.tileSize){ 
											dx = pengurang.transform.position.x-64;
											dy = pengurang.transform.position.y-64;
											idxFrame = 8;
											rotate = true;	
											angle = 270;
											if(idxWrong == -1){
												idxWrong = ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count;
											}
											break;
										}
									}
									
									// Reached only when no direction matched, meaning the new tile
									// is not adjacent to the reference.
									stopCreate = true;
									} while(false);
								
									// Spawned at depth 1000; `delayCreateLine` moves it to 810 at
									// the end of the frame.
									newLine = Instantiate(Resources.Load("InGame/tempLine",typeof(UIButtonMaxi)), new Vector3(dx,dy,1000), Quaternion.identity) as UIButtonMaxi;
									newLine.transform.parent = GameObject.Find("allLine").transform;
									if(rotate){
										newLine.transform.Rotate(0,0,angle);
									}
									ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Add(newLine);
									ms.wolfSelected.GetComponent<wolf_script>().patrolLine[ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count-1].gotoAndStop(idxFrame);
								
									// Skips starting the coroutine if this component has already
									// been destroyed.
									if(this != null){
										StartCoroutine(delayCreateLine());
									}
								}
							}
						}
						broken = true;		
						break;
					}
				}
				if(broken){
					break;
				}
			}
			
			//lokasi obj yang dilalui tidak sesuai matrix contoh kasus : box & box lever
			if(!broken){
				if(obj.gameObject.name == "door"){
					print("trigger door");
					// As with grid tiles, `ms.idx` is 1 only when the path's single entry is this
					// same door.
					if(ms.jalur.Count == 0 || ms.jalur.Count == 1){
						if(ms.jalur.Count == 1 && ms.jalur[0] == ms.door){
							ms.idx = 1;
						}
						else{
							ms.idx =0;
						}
					}
					ms.jalur.Add(obj.gameObject.GetComponent<UIButtonMaxi>());
					ms.idxJalur += 1;
				}
				else if(obj.gameObject.name == "door lever"){	
					print("trigger door lever");
					if(ms.jalur.Count == 0 || ms.jalur.Count == 1){
						if(ms.jalur.Count == 1 && ms.jalur[0] == ms.doorLever){
							ms.idx = 1;
						}
						else{
							ms.idx =0;
						}
	
					}
					ms.jalur.Add(obj.gameObject.GetComponent<UIButtonMaxi>());
					ms.idxJalur += 1;
				}
			}
		}
	}
	
	/// <summary>
	/// Runs at the end of the frame in which a segment was added, and only if creation has not been
	/// stopped since.
	/// </summary>
	IEnumerator delayCreateLine() {
		yield return new WaitForEndOfFrame(); 
		if(!stopCreate && ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count>0){
			if(ms.wolfSelected.GetComponent<wolf_script>().patrolLine[ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count-1]!=null){
				ms.wolfSelected.GetComponent<wolf_script>().patrolLine[ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count-1].transform.position = new Vector3(dx,dy, 810);
				// Takes 2 off the previous segment's frame unless it is a diagonal (frame 8); the
				// backtrack branch adds the 2 back.
				if(ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count > 1 && ms.wolfSelected.GetComponent<wolf_script>().patrolLine[ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count-2].GetCurrentFrame() != 8){
					ms.wolfSelected.GetComponent<wolf_script>().patrolLine[ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count-2].gotoAndStop(ms.wolfSelected.GetComponent<wolf_script>().patrolLine[ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count-2].GetCurrentFrame() - 2);				
				}
				// The first diagonal turns the wrong state on once: it flips both flags and shifts
				// every segment, the new one included, up one frame.
				if (!wrong && idxWrong != -1){
					ms.wrongWay = !ms.wrongWay;
					wrong = !wrong;
					for(int c=0; c <ms.wolfSelected.GetComponent<wolf_script>().patrolLine.Count; c++){
						ms.wolfSelected.GetComponent<wolf_script>().patrolLine[c].gotoAndStop(ms.wolfSelected.GetComponent<wolf_script>().patrolLine[c].GetCurrentFrame() + 1);
					}
				}
			}
		}
	}
}
