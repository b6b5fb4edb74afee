/*
 * Moves boxes along chains of escalator items and drives the swine's blown movement across the
 * tile grid, where map holds an integer code per cell and mapObj the GameObject in it.
 * callBlowSwine starts a blow: it drops any drawn path and calls blowingSwine. blowingSwine moves
 * the swine one tile, updates the grid at once and starts a 0.65 s animation whose callback,
 * cekNextBlow, lets discovered wolves save their next move and then calls blowingSwine again. The
 * chain ends on a blocked or edge cell, on a cell coded 5, 10 or 13 (handed to nextMove), or when
 * stopcek is set.
 */
using UnityEngine;
using System;

public partial class Main_Script : MonoBehaviour {

	//cek item di escalator

	private void cekItemOnEscalator(){
		// Every UIButtonMaxi under the swine is collected, including any on the swine object
		// itself. All except the four names listed are reparented to the allObstacle object, so
		// they no longer follow the swine.
		UIButtonMaxi[] swineKid = swine.GetComponentsInChildren<UIButtonMaxi>();
		for(int i=0;i<swineKid.Length;i++){
			if(swineKid[i].name != "swine" && swineKid[i].name != "swine's shadow1" 
				&& swineKid[i].name != "swine's shadow2" && swineKid[i].name != "box's shadow(Clone)"){
				swineKid[i].transform.parent = null;
				swineKid[i].transform.parent = GameObject.Find("allObstacle").transform;
			}
		}

		int boxCol;
		int nextCol;
		int nextRow,boxRow;
		for(int i=0;i<escalatorInGame.Count;i++){
			// Column is the world x offset by xLatarNow, divided by tileSize and truncated.
			// Example with tileSize 64: x = 200 and xLatarNow = -8 give |192| / 64 = 3, so column
			// 3.
			nextCol = boxCol = (int) ( Mathf.Abs(  escalatorInGame[i].transform.position.x + xLatarNow ) / ConstantScript.tileSize); 
			// Rows use y - yLatarNow, because row indices grow as world y falls; in blowingSwine a
			// one-row step up adds tileSize to y.
			nextRow = boxRow = (int) ( Mathf.Abs(  escalatorInGame[i].transform.position.y - yLatarNow ) / ConstantScript.tileSize);
			// Only escalators whose cell holds code 1, 2, 7 or 9 are handled. The object in that
			// cell must carry box_script and UIButtonMaxi, which every branch below reads.
			if(map[boxRow,boxCol] == 1 || map[boxRow,boxCol] == 2 || map[boxRow,boxCol] == 7 || map[boxRow,boxCol] == 9){
				// For "atas" a whole run is handled. The code follows later escalators in the same
				// column and moves the farthest box in a run of occupied escalator cells.
				if(escalatorInGame[i].gameObject.GetComponent<extraItems_script>().arahExtraItem == "atas"){
	
					// When this escalator is last in the list there is nothing to chain with, so
					// its own box moves. The break also ends the outer loop.
					if(i == escalatorInGame.Count-1){
						// movingBox is started only while animMoveItem is null, so a box that is
						// already animating is not restarted.
						if( mapObj[boxRow,boxCol].GetComponent<box_script>().animMoveItem == null)
							mapObj[boxRow,boxCol].GetComponent<box_script>().movingBox(mapObj[boxRow,boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol ,"atas");
						break;
					}

					// nextRow and nextCol are the cell where the chain should continue. In this
					// branch the row index grows by one.
					nextRow++;
					// Only escalators after index i are searched, so a chain is found only if
					// escalatorInGame lists its pieces in that order. Entries at other cells are
					// skipped and the search goes on.
					for(int j=i+1;j<escalatorInGame.Count;j++){
						if( (int) ( Mathf.Abs(  escalatorInGame[j].transform.position.y - yLatarNow ) / ConstantScript.tileSize ) == nextRow){

							if((int) ( Mathf.Abs(  escalatorInGame[j].transform.position.x + xLatarNow ) / ConstantScript.tileSize) == nextCol){
								// Codes 1, 2, 3, 7 and 9 count as occupied here. When the next
								// escalator cell holds none of them, the run ends and the box at
								// boxRow, boxCol, the farthest one reached, is moved.
								if(map[nextRow,nextCol] != 1 && map[nextRow, nextCol] != 2 && map[nextRow, nextCol] != 3
								   && map[nextRow, nextCol] != 7 && map[nextRow, nextCol] != 9){
									if( mapObj[boxRow,boxCol].GetComponent<box_script>().animMoveItem == null)
										mapObj[boxRow,boxCol].GetComponent<box_script>().movingBox(mapObj[boxRow,boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol ,"atas");
									// ketemu is a field. Every path that keeps searching resets it
									// to false, so only this break leaves it true.
									ketemu = true;
									break;
								}
								// The next escalator cell is occupied, so the run grows: its box
								// becomes the one to move and the expected row advances. Example:
								// boxes on escalators at rows 2 and 3 in column 4, and an empty
								// escalator cell at row 4, leave boxRow at 3, and that box is
								// moved.
								boxRow = nextRow;
								nextRow++;
								ketemu = false;
								continue;
							}
						}
						ketemu = false;
					}

					// Reached when the list runs out before a free escalator cell is found. The
					// farthest occupied box is moved anyway.
					if(!ketemu){
						if( mapObj[boxRow,boxCol].GetComponent<box_script>().animMoveItem == null)
							mapObj[boxRow,boxCol].GetComponent<box_script>().movingBox(mapObj[boxRow,boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol ,"atas");
					}
					// This break leaves the outer loop, so only the first "atas" chain is handled
					// per call and later escalators are not examined.
					break;


				}else if(escalatorInGame[i].gameObject.GetComponent<extraItems_script>().arahExtraItem == "bawah"){

					// For "bawah" only the box on this escalator moves, with no chain search, and
					// the outer loop goes on to the next escalator.
					if( mapObj[boxRow,boxCol].GetComponent<box_script>().animMoveItem == null)
						mapObj[boxRow,boxCol].GetComponent<box_script>().movingBox(mapObj[boxRow,boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol ,"bawah");

				}else if(escalatorInGame[i].gameObject.GetComponent<extraItems_script>().arahExtraItem == "kiri"){

					// The "kiri" branch mirrors "atas" but walks along the row, with the column
					// index growing by one for each chained escalator.
					if(i == escalatorInGame.Count-1){
						// In this last-in-list case the guard only requires box_script to be
						// present, not a null animMoveItem.
						if(mapObj[boxRow,boxCol].GetComponent<box_script>())
							mapObj[boxRow,boxCol].GetComponent<box_script>().movingBox(mapObj[boxRow,boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol ,"kiri");
						break;
					}
					nextCol++;

					for(int j=i+1;j<escalatorInGame.Count;j++){

						if( (int) ( Mathf.Abs(  escalatorInGame[j].transform.position.y - yLatarNow ) / ConstantScript.tileSize ) == nextRow){
							if((int) ( Mathf.Abs(  escalatorInGame[j].transform.position.x + xLatarNow ) / ConstantScript.tileSize) == nextCol){
								if(map[nextRow, nextCol] != 1 && map[nextRow, nextCol] != 2 && map[nextRow, nextCol] != 3
								   && map[nextRow, nextCol] != 7 && map[nextRow, nextCol] != 9){
									if( mapObj[boxRow,boxCol].GetComponent<box_script>().animMoveItem == null)
										mapObj[boxRow,boxCol].GetComponent<box_script>().movingBox(mapObj[boxRow,boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol ,"kiri");
									ketemu = true;
									break;
								}
								// The run grows along the row exactly as it does along the column
								// in the "atas" branch.
								boxCol = nextCol;
								nextCol++;
								ketemu = false;
								continue;
							}
						}
						ketemu = false;

					}

					if(!ketemu){
						if( mapObj[boxRow,boxCol].GetComponent<box_script>().animMoveItem == null)
							mapObj[boxRow,boxCol].GetComponent<box_script>().movingBox(mapObj[boxRow,boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol ,"kiri");
					}
					break;

				}else if(escalatorInGame[i].gameObject.GetComponent<extraItems_script>().arahExtraItem == "kanan"){
					
					// For "kanan" only this box moves, and unlike "bawah" the outer loop then
					// stops.
					if( mapObj[boxRow,boxCol].GetComponent<box_script>().animMoveItem == null)
						mapObj[boxRow,boxCol].GetComponent<box_script>().movingBox(mapObj[boxRow,boxCol].GetComponent<UIButtonMaxi>(), boxRow, boxCol ,"kanan");
					break;

				}
			}
		}
	}

	/// <summary>
	/// Entry point for a blow in direction arahGerak. Nothing happens while stopcek is set.
	/// </summary>
	private void callBlowSwine(string arahGerak){
		if(!this.stopcek){
			// && binds tighter than ||, so this reads (getType is neither 13 nor 14) or (getType
			// is 13 and blhKlik). Type 14 always blocks, type 13 needs blhKlik, and any other type
			// passes.
			if(getType != 13 && getType != 14 || getType == 13 && blhKlik){
				// blhKlik is cleared so no new blow can start during this one. blowingSwine sets
				// it true again when movement stops and reschedules the quietSwine repeat
				// cancelled here.
				this.blhKlik = false;
				CancelInvoke("quietSwine");
				this.isBlowing = true;

				// When idx is within jalur, the line objects are destroyed and myLine and jalur
				// are emptied, so a path in progress is dropped. Null entries are skipped.
				if(this.idx <= this.jalur.Count){
					for(int i=0;i<myLine.Count;i++)
					{
						if(myLine[i] != null)
							Destroy(myLine[i].gameObject);
					}

					this.myLine.Clear();
					this.jalur.Clear();
				}
				
				// The direction is cleared before the first step. blowingSwine's code-13 branch
				// needs a non-empty direction, so a swine starting on a 13 cell is blown off it,
				// not handed to nextMove.
				this.getArahGerak = string.Empty;
				blowingSwine(arahGerak);
			}
		}
	}

	/// <summary>
	/// Runs one step of a blow. It checks the swine's cell at koorSwineY, koorSwineX and then ends
	/// the blow, hands off to nextMove, or moves one tile and chains through cekNextBlow.
	/// getArahGerak keeps the direction while the chain runs and is empty once it stops.
	/// </summary>
	private void blowingSwine(string arahGerak){
		if(!this.stopcek){
			// A cell coded 11 is taken over: it becomes 20 with the swine as its object, its old
			// object is hidden, and blhDorong is set. Because the code is now 20, the 5/10 and 13
			// tests below do not fire on this call.
			if(map[koorSwineY, koorSwineX] == 11){
				this.blhDorong = true;
				this.map[koorSwineY, koorSwineX] = 20;
				this.mapObj[koorSwineY, koorSwineX].GetComponent<UIButtonMaxi>().Hide(true);
				this.mapObj[koorSwineY, koorSwineX] = this.swine.gameObject;
			}

			// On a cell coded 5 or 10 the blow ends and dead is set. The zero-length animation to
			// the current position only serves to call nextMove on completion, with getType, di
			// and dj naming the code and cell.
			if(map[koorSwineY, koorSwineX] == 5 || map[koorSwineY, koorSwineX] == 10){ //masuk ke arah hole
				this.isBlowing = false;
				this.dead = true;
				this.getType = map[koorSwineY, koorSwineX];
				this.di = koorSwineY;
				this.dj = koorSwineX;
				this.animSwine = AnimatePosition.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(swine.transform.position.x, swine.transform.position.y, swine.transform.position.z), EZAnimation.linear, 0f, 0f, null, nextMove);
			}else if(map[koorSwineY, koorSwineX] == 13 && getArahGerak != string.Empty){ //masuk ke bawah tanah
				this.isBlowing = false;
				this.jalur.Add(emptyObj[koorSwineY, koorSwineX]);
				this.getType = map[koorSwineY, koorSwineX];
				this.di = koorSwineY;
				this.dj = koorSwineX;
				this.animSwine = AnimatePosition.Do(this.swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(swine.transform.position.x, swine.transform.position.y, swine.transform.position.z), EZAnimation.linear, 0f, 0f, null, nextMove);
			}
			else if(arahGerak == "atas"){
				// Moving up lowers the row index and raises world y by one tile. This test keeps
				// row 0 from indexing row -1.
				if(koorSwineY > 0){
					// The target is passable when its code is 0, 4, 5, 6, 10, 11, 13, 16 or 20.
					// Any other code stops the blow.
					if(map[koorSwineY-1, koorSwineX] == 0 || map[koorSwineY-1, koorSwineX] == 4 || map[koorSwineY-1, koorSwineX] == 5 
					   || map[koorSwineY-1, koorSwineX] == 6 || map[koorSwineY-1, koorSwineX] == 10 || map[koorSwineY-1, koorSwineX] == 11 || map[koorSwineY-1, koorSwineX] == 13
					   || map[koorSwineY-1, koorSwineX] == 16 || map[koorSwineY-1, koorSwineX] == 20){ //ini dilogikain, kalo jalannya tu free, smntara klo kehalang, jngan jalan dulu
						// On code 16, releasedSwine is incremented and the star whose rounded x
						// and y equal the target object's is released. Comparing rounded values
						// lets float positions match.
						if(map[koorSwineY-1, koorSwineX] == 16){ // kena bintang
							releasedSwine++;
							for(int i=0;i<star.Count;i++){
								if(Mathf.Round(star[i].transform.position.x) == Mathf.Round(mapObj[koorSwineY-1, koorSwineX].transform.position.x)){
									if(Mathf.Round(star[i].transform.position.y) == Mathf.Round(mapObj[koorSwineY-1, koorSwineX].transform.position.y)){
										
										star[i].transform.parent = null;
										star[i].transform.position = new Vector3(star[i].transform.position.x, star[i].transform.position.y,800f);
										star[i].playAnimCode(0);
										// GetComponentsInChildren includes the target's own
										// component. Both item[0] and item[1] are faded below, so
										// the target must yield at least two UIButtonMaxi.
										UIButtonMaxi[] item = mapObj[koorSwineY-1, koorSwineX].GetComponentsInChildren<UIButtonMaxi>();
										
										// getIdxItem becomes the index of item[0] among the first
										// idxItem entries of this.item. With duplicates the last
										// match wins; with no match it keeps its old value.
										for(int j=0;j<idxItem;j++){
											if(this.item[j] == item[0]){
												this.getIdxItem = j;
											}
										}
										mapObj[koorSwineY-1, koorSwineX].GetComponent<UIButtonMaxi>().playAnimCode("free");
										AnimatePosition.Do(star[i].gameObject, EZAnimation.ANIM_MODE.To, new Vector3(star[i].transform.position.x, star[i].transform.position.y + ConstantScript.tileSize,800f), EZAnimation.linear, 0.8f, 0f, null, null);
										// Two slots let two stars fade at once. If the slot-1 star
										// is still animating, this star takes slot 2 and
										// endFadeStar2, otherwise slot 1 and endFadeStar1.
										if(star[getIdxStar1].IsAnimating()){
											this.getIdxStar2 = i;
											FadeSprite.Do(this.star[i], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 1f,0f,null, endFadeStar2);
										}else{
											this.getIdxStar1 = i;
											FadeSprite.Do(this.star[i], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 1f,0f,null, endFadeStar1);
										}
		
										// Both target sprites fade over 0.6 s. Only item[0]'s fade
										// has a callback, endFade2.
										FadeSprite.Do(item[0], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 0.6f,0f,null, endFade2);
										FadeSprite.Do(item[1], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 0.6f,0f,null, null);
										break;
									}
								}
							}
						} //akhir kena bintang
						// The swine animates one tile in 0.65 s and cekNextBlow runs on
						// completion. map, mapObj and koorSwineY change right away, so the grid is
						// ahead of the visible sprite during the animation.
						this.animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(swine.transform.position.x, swine.transform.position.y + ConstantScript.tileSize, swine.transform.position.z), EZAnimation.linear, 0.65f, 0f, null, cekNextBlow );
						// Codes 4, 5, 6, 10, 11 and 13 stay on the target so the next step can
						// react to them. Other passable codes, 16 included, become 20 with the
						// swine as the object.
						if(map[koorSwineY-1, koorSwineX] != 4 && map[koorSwineY-1, koorSwineX] != 5 && map[koorSwineY-1, koorSwineX] != 6
						   && map[koorSwineY-1, koorSwineX] != 10 && map[koorSwineY-1, koorSwineX] != 11 && map[koorSwineY-1, koorSwineX] != 13){
							this.map[koorSwineY-1, koorSwineX] = 20;
							this.mapObj[koorSwineY-1, koorSwineX] = swine.gameObject;
						}

						// The cell being left is reset to 0 and null unless it is 4 or 6, which
						// stay after the swine passes.
						if(map[koorSwineY, koorSwineX] != 4 && map[koorSwineY, koorSwineX] != 6){
							this.map[koorSwineY, koorSwineX] = 0;
							this.mapObj[koorSwineY, koorSwineX] = null;
						}

						this.koorSwineY = this.koorSwineY-1;
						// Storing the direction keeps the chain going, since cekNextBlow passes
						// getArahGerak back in.
						getArahGerak = arahGerak;

					}else{
						// A blocked target empties the direction, which triggers the stop block at
						// the end.
						this.getArahGerak = String.Empty;
					}
				}else{
					this.getArahGerak = String.Empty;
				}
			}else if(arahGerak == "bawah"){
				// Moving down raises the row index and lowers y. Row indices run up to l-1.
				if(koorSwineY < l-1){
					if(map[koorSwineY+1, koorSwineX] == 0 || map[koorSwineY+1, koorSwineX] == 4 || map[koorSwineY+1, koorSwineX] == 5 
					   || map[koorSwineY+1, koorSwineX] == 6 || map[koorSwineY+1, koorSwineX] == 10 || map[koorSwineY+1, koorSwineX] == 11 || map[koorSwineY+1, koorSwineX] == 13
					   || map[koorSwineY+1, koorSwineX] == 16 || map[koorSwineY+1, koorSwineX] == 20){
						
						// Star handling matches the upward case, and the star still floats one
						// tile upward whatever the blow direction.
						if(map[koorSwineY+1, koorSwineX] == 16){
							releasedSwine++;
							for(int i=0;i<star.Count;i++){
								if(Mathf.Round(star[i].transform.position.x) == Mathf.Round(mapObj[koorSwineY+1, koorSwineX].transform.position.x)){
									if(Mathf.Round(star[i].transform.position.y) == Mathf.Round(mapObj[koorSwineY+1, koorSwineX].transform.position.y)){
										
										star[i].transform.parent = null;
										star[i].transform.position = new Vector3(star[i].transform.position.x, star[i].transform.position.y,800f);
										star[i].playAnimCode(0);
										UIButtonMaxi[] item = mapObj[koorSwineY+1, koorSwineX].GetComponentsInChildren<UIButtonMaxi>();
										
										for(int j=0;j<idxItem;j++){
											if(this.item[j] == item[0]){
												this.getIdxItem = j;
											}
										}
										mapObj[koorSwineY+1, koorSwineX].GetComponent<UIButtonMaxi>().playAnimCode("free");
										AnimatePosition.Do(star[i].gameObject, EZAnimation.ANIM_MODE.To, new Vector3(star[i].transform.position.x, star[i].transform.position.y + ConstantScript.tileSize,800f), EZAnimation.linear, 0.8f, 0f, null, null);
										if(star[getIdxStar1].IsAnimating()){
											this.getIdxStar2 = i;
											FadeSprite.Do(this.star[i], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 1f,0f,null, endFadeStar2);
										}else{
											this.getIdxStar1 = i;
											FadeSprite.Do(this.star[i], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 1f,0f,null, endFadeStar1);
										}
										
										FadeSprite.Do(item[0], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 0.6f,0f,null, endFade2);
										FadeSprite.Do(item[1], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 0.6f,0f,null, null);
										break;
									}
								}
							}
						}

						this.animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(swine.transform.position.x, swine.transform.position.y - ConstantScript.tileSize, swine.transform.position.z), EZAnimation.linear, 0.65f, 0f, null, cekNextBlow );
						if(map[koorSwineY+1, koorSwineX] != 4 && map[koorSwineY+1, koorSwineX] != 5 && map[koorSwineY+1, koorSwineX] != 6
						   && map[koorSwineY+1, koorSwineX] != 10 && map[koorSwineY+1, koorSwineX] != 11 && map[koorSwineY+1, koorSwineX] != 13){
							this.map[koorSwineY+1, koorSwineX] = 20;
							this.mapObj[koorSwineY+1, koorSwineX] = swine.gameObject;
						}
						
						if(map[koorSwineY, koorSwineX] != 4 && map[koorSwineY, koorSwineX] != 6){
							this.map[koorSwineY, koorSwineX] = 0;
							this.mapObj[koorSwineY, koorSwineX] = null;
						}
						
						this.koorSwineY = this.koorSwineY+1;
						getArahGerak = arahGerak;
					}else{
						this.getArahGerak = String.Empty;
					}
				}else{
					this.getArahGerak = String.Empty;
				}
			}else if(arahGerak == "kiri"){
				// Moving left lowers the column index; column 0 is the edge.
				if(koorSwineX > 0){
					if(map[koorSwineY, koorSwineX-1] == 0 || map[koorSwineY, koorSwineX-1] == 4 || map[koorSwineY, koorSwineX-1] == 5
					   || map[koorSwineY, koorSwineX-1] == 6 || map[koorSwineY, koorSwineX-1] == 10|| map[koorSwineY, koorSwineX-1] == 11 || map[koorSwineY, koorSwineX-1] == 13
					   || map[koorSwineY, koorSwineX-1] == 16 || map[koorSwineY, koorSwineX-1] == 20){
						
						if(map[koorSwineY, koorSwineX-1] == 16){
							releasedSwine++;
							for(int i=0;i<star.Count;i++){
								if(Mathf.Round(star[i].transform.position.x) == Mathf.Round(mapObj[koorSwineY, koorSwineX-1].transform.position.x)){
									if(Mathf.Round(star[i].transform.position.y) == Mathf.Round(mapObj[koorSwineY, koorSwineX-1].transform.position.y)){
										
										star[i].transform.parent = null;
										star[i].transform.position = new Vector3(star[i].transform.position.x, star[i].transform.position.y,800f);
										star[i].playAnimCode(0);
										UIButtonMaxi[] item = mapObj[koorSwineY, koorSwineX-1].GetComponentsInChildren<UIButtonMaxi>();
										
										for(int j=0;j<idxItem;j++){
											if(this.item[j] == item[0]){
												this.getIdxItem = j;
											}
										}
										mapObj[koorSwineY, koorSwineX-1].GetComponent<UIButtonMaxi>().playAnimCode("free");
										AnimatePosition.Do(star[i].gameObject, EZAnimation.ANIM_MODE.To, new Vector3(star[i].transform.position.x, star[i].transform.position.y + ConstantScript.tileSize,800f), EZAnimation.linear, 0.8f, 0f, null, null);
										if(star[getIdxStar1].IsAnimating()){
											this.getIdxStar2 = i;
											FadeSprite.Do(this.star[i], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 1f,0f,null, endFadeStar2);
										}else{
											this.getIdxStar1 = i;
											FadeSprite.Do(this.star[i], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 1f,0f,null, endFadeStar1);
										}
										
										FadeSprite.Do(item[0], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 0.6f,0f,null, endFade2);
										FadeSprite.Do(item[1], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 0.6f,0f,null, null);
										break;
										
									}
								}
							}
						}

						this.animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(swine.transform.position.x - ConstantScript.tileSize, swine.transform.position.y, swine.transform.position.z), EZAnimation.linear, 0.65f, 0f, null, cekNextBlow );
						if(map[koorSwineY, koorSwineX-1] != 4 && map[koorSwineY, koorSwineX-1] != 5 && map[koorSwineY, koorSwineX-1] != 6
						   && map[koorSwineY, koorSwineX-1] != 10 && map[koorSwineY, koorSwineX-1] != 11 && map[koorSwineY, koorSwineX-1] != 13){
							this.map[koorSwineY, koorSwineX-1] = 20;
							this.mapObj[koorSwineY, koorSwineX-1] = swine.gameObject;
						}
						
						if(map[koorSwineY, koorSwineX] != 4 && map[koorSwineY, koorSwineX] != 6){
							this.map[koorSwineY, koorSwineX] = 0;
							this.mapObj[koorSwineY, koorSwineX] = null;
						}
						
						this.koorSwineX = this.koorSwineX-1;
						getArahGerak = arahGerak;
					}else{
						this.getArahGerak = String.Empty;
					}
				}else{
					this.getArahGerak = String.Empty;
				}
			}else if(arahGerak == "kanan"){
				// Moving right raises the column index; columns run up to p-1.
				if(koorSwineX < p-1){
					if(map[koorSwineY, koorSwineX+1] == 0 || map[koorSwineY, koorSwineX+1] == 4 || map[koorSwineY, koorSwineX+1] == 5 
					   || map[koorSwineY, koorSwineX+1] == 6 || map[koorSwineY, koorSwineX+1] == 10 || map[koorSwineY, koorSwineX+1] == 11 || map[koorSwineY, koorSwineX+1] == 13
					   || map[koorSwineY, koorSwineX+1] == 16 || map[koorSwineY, koorSwineX+1] == 20){
						
						if(map[koorSwineY, koorSwineX+1] == 16){
							releasedSwine++;
							for(int i=0;i<star.Count;i++){
								if(Mathf.Round(star[i].transform.position.x) == Mathf.Round(mapObj[koorSwineY, koorSwineX+1].transform.position.x)){
									if(Mathf.Round(star[i].transform.position.y) == Mathf.Round(mapObj[koorSwineY, koorSwineX+1].transform.position.y)){
										
										star[i].transform.parent = null;
										star[i].transform.position = new Vector3(star[i].transform.position.x, star[i].transform.position.y,800f);
										star[i].playAnimCode(0);
										UIButtonMaxi[] item = mapObj[koorSwineY, koorSwineX+1].GetComponentsInChildren<UIButtonMaxi>();
										
										for(int j=0;j<idxItem;j++){
											if(this.item[j] == item[0]){
												this.getIdxItem = j;
											}
										}
										mapObj[koorSwineY, koorSwineX+1].GetComponent<UIButtonMaxi>().playAnimCode("free");
										AnimatePosition.Do(star[i].gameObject, EZAnimation.ANIM_MODE.To, new Vector3(star[i].transform.position.x, star[i].transform.position.y + ConstantScript.tileSize,800f), EZAnimation.linear, 0.8f, 0f, null, null);
										if(star[getIdxStar1].IsAnimating()){
											this.getIdxStar2 = i;
											FadeSprite.Do(this.star[i], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 1f,0f,null, endFadeStar2);
										}else{
											this.getIdxStar1 = i;
											FadeSprite.Do(this.star[i], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 1f,0f,null, endFadeStar1);
										}
										
										FadeSprite.Do(item[0], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 0.6f,0f,null, endFade2);
										FadeSprite.Do(item[1], EZAnimation.ANIM_MODE.To, new Color(1f,1f,1f,0f), EZAnimation.linear, 0.6f,0f,null, null);
										break;
										
									}
								}
							}
						}
						this.animSwine = AnimatePosition.Do(swine.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(swine.transform.position.x + ConstantScript.tileSize, swine.transform.position.y, swine.transform.position.z), EZAnimation.linear, 0.65f, 0f, null, cekNextBlow );
						if(map[koorSwineY, koorSwineX+1] != 4 && map[koorSwineY, koorSwineX+1] != 5 && map[koorSwineY, koorSwineX+1] != 6
						   && map[koorSwineY, koorSwineX+1] != 10 && map[koorSwineY, koorSwineX+1] != 11 && map[koorSwineY, koorSwineX+1] != 13){
							this.map[koorSwineY, koorSwineX+1] = 20;
							this.mapObj[koorSwineY, koorSwineX+1] = swine.gameObject;
						}
						
						if(map[koorSwineY, koorSwineX] != 4 && map[koorSwineY, koorSwineX] != 6){
							this.map[koorSwineY, koorSwineX] = 0;
							this.mapObj[koorSwineY, koorSwineX] = null;
						}
						
						this.koorSwineX = this.koorSwineX+1;
						getArahGerak = arahGerak;
					}else{
						this.getArahGerak = String.Empty;
					}
				}else{
					this.getArahGerak = String.Empty;
				}
			}

			// Runs whenever the direction is empty on exit: after a blocked or edge step, or on a
			// 5/10 cell reached on the first step from callBlowSwine, which cleared it. isBlowing
			// is cleared, blhKlik allows a new blow, and quietSwine repeats every 7 s after 5 s.
			if(getArahGerak == String.Empty){
				this.isBlowing = false;
				InvokeRepeating("quietSwine", 5,7);
				this.blhKlik = true;
			}
		}
	}

	/// <summary>
	/// Completion callback of each step's swine animation. Unless stopcek was set during the
	/// animation, each discovered wolf saves its next move before the swine takes its next step in
	/// getArahGerak.
	/// </summary>
	private void cekNextBlow(EZAnimation anim){
		if(!this.stopcek){
			if(wolfInGame.Count > 0){
				for(int i=0;i<wolfInGame.Count;i++){
					if(wolfInGame[i].gameObject.GetComponent<wolf_script>().discovered){
						wolfInGame[i].gameObject.GetComponent<wolf_script>().saveNextMove();
					}
				}
			}

			blowingSwine(getArahGerak);
		}
	}
}
