/*
 * Tracks progress toward nine achievements. newGame sets how many hits each slot needs,
 * checkRequired counts one hit for a slot and marks it achieved once the count is reached, and
 * AchieveResult reports whether the most recent check was the one that first unlocked its slot.
 */
using UnityEngine;

public class AchievementValue{

	protected static AchievementValue instance;
	
	protected bool checkResult;
	
	protected int ach1;
	protected int ach2;
	protected int ach3;
	protected int ach4;
	protected int ach5;
	protected int ach6;
	protected int ach7;
	protected int ach8;
	protected int ach9;
	
	protected bool[] achieve = new bool[9];
	protected int[] require = new int[9];
	protected int[] current = new int[9];
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void newGame(){
		require[0] = 1; require[1] = 5; require[2] = 5; require[3] = 100; require[4] = 1; require[5] = 5; require[6] = 1; require[7] = 100; require[8] = 1; 
	
		ach1 = 0;
		ach2 = 1;
		ach3 = 2;
		ach4 = 3;
		ach5 = 4;
		ach6 = 5;
		ach7 = 6;
		ach8 = 7;
		ach9 = 8;
	}
	
	/// <summary>
	/// The result is true only on the call where the count first reaches the requirement. For
	/// example, slot 1 needs 5, so the fifth call returns true and later calls return false because
	/// achieve[1] is already set. An idx outside 0–8 throws.
	/// </summary>
	public void checkRequired(int idx){
		checkResult = false;
		current[idx] +=1;
		if(current[idx]>=require[idx] && !achieve[idx]){
			if(!achieve[idx]){
				checkResult = true;
			}
			achieve[idx] = true;
		}
	}
	
	public bool AchieveResult{
		get{return checkResult;}
	}
}
