/*
 * Handles one rotatable gear with four letter slots. The player presses and drags it around its
 * centre. On release it snaps to a quarter turn and shifts its slot data to match, which costs a
 * move and runs the word check. Pressing also makes it the front gear through GearManager and
 * hides or shows letters on hidden gears. FixedUpdate drives three timed behaviours: the lock of a
 * broken gear, the periodic quarter turns of an auto-rotating gear, and the return to 0 used by
 * RotateToCorrectPosition.
 */
using UnityEngine;
using System.Collections;
using Soomla.Store;

public class Gear : MonoBehaviour 
{
	/// <summary>
	/// Broken-gear state. bsMoves counts real moves, and reaching bsMax locks the gear until
	/// bsTime, bsDelay seconds later. bsHalfTime marks the midpoint, where the animator state
	/// changes.
	/// </summary>
	public bool brokenSpecial;
	private int bsMoves = 0;
	private int bsMax = 2;
	private bool bsBroken = false;
	private float bsHalfTime;
	private float bsTime;
	private float bsDelay = 5;
	/// <summary>
	/// Auto-rotating gear state. Every rsDelay seconds the gear turns one quarter clockwise.
	/// rsRotating is true mid-turn, and rsTime is the earliest moment the next turn may start.
	/// </summary>
	public bool rotateSpecial;
	private bool rsRotating;
	private float rsTime;
	private float rsDelay = 2;
	public bool hiddenSpecial;
	public GearSlot[] gearSlots;
	public GearManager gearManager;
	public WordLevelManager wordLevelManager;
	public Animator animator;
	public GameObject autoContainer;
	public GameObject brokenContainer;
	public GameObject originalContainer;
	public GameObject setContainer;
	public GameObject back_1;
	public GameObject bolts;
	public GameObject brokenBar;
	/// <summary>
	/// Offset in degrees between the pointer angle and the gear rotation at press time, so the
	/// grabbed point stays under the pointer while dragging.
	/// </summary>
	private float adjust;
	/// <summary>
	/// Snapped rotation before the current move; the new snapped rotation is compared with it to
	/// decide how many slot shifts to apply.
	/// </summary>
	private int oldDegree;
	/// <summary>
	/// Set by RotateToCorrectPosition; while true, FixedUpdate turns the gear back toward 0.
	/// </summary>
	public bool rotating = false;
	public bool setGear = false;
	private AudioSource gearOnDown;
	private AudioSource gearOnUp;
	private AudioSource gearOnBreak;

	void Start()
	{
		adjust = 0;
		rotating = false;

		// Needs at least three AudioSources on this object, used in order as the press, release
		// and break sounds.
		AudioSource[] audios = GetComponents<AudioSource>();
		gearOnDown = audios[0];
		gearOnUp = audios[1];
		gearOnBreak = audios[2];

		bsBroken = false;
		bsMax = 2;
		bsMoves = 0;
		bsTime = 0;
		bsDelay = 5;

		rsRotating = false;
		rsTime = 0;
		rsDelay = 2;

		// A hidden, unset gear that is not in front starts with transparent slot letters. Its
		// double-slot letters are cleared only when neither gear owning that double slot is a set
		// gear.
		if (hiddenSpecial && !setGear) 
		{
			if (gearManager.gears[0] != this)
			{
				foreach (GearSlot gs in gearSlots) 
				{
					Color tempColor = gs.textMesh.color;
					tempColor.a = 0;
					gs.textMesh.color = tempColor;
					
					if (gs.gearDoubleSlot != null && !gs.gearDoubleSlot.gearSlots[0].gear.setGear && !gs.gearDoubleSlot.gearSlots[1].gear.setGear) 
					{
						for (int x = 0; x < 2; x++) 
						{
							tempColor = gs.gearDoubleSlot.textMesh[x].color;
							tempColor.a = 0;
							gs.gearDoubleSlot.textMesh[x].color = tempColor;
						}
					}
				}
			}

			// Makes the front gear's double-slot letters opaque, undoing the clearing above for
			// any double slot shared with it.
			foreach (GearSlot gs in gearManager.gears[0].gearSlots) 
			{
				Color tempColor = gs.textMesh.color;

				if (gs.gearDoubleSlot != null) 
				{
					for (int x = 0; x < 2; x++) 
					{
						tempColor = gs.gearDoubleSlot.textMesh[x].color;
						tempColor.a = 1;
						gs.gearDoubleSlot.textMesh[x].color = tempColor;
					}
				}
			}
		}

		// Special gears replace the standard visuals with their own container.
		if (rotateSpecial) {
			originalContainer.SetActive(false);
			autoContainer.SetActive(true);
			back_1.SetActive(false);
			bolts.SetActive(false);
		} else if (brokenSpecial) {
			originalContainer.SetActive(false);
			brokenContainer.SetActive(true);
		}
	}

	void Update()
	{
		// Shrinks the break bar's x scale from 1 to 0 over the lock; for example, 2 s left of a 5
		// s bsDelay gives 0.4.
		if (bsBroken && Time.time <= bsTime)
		{
			brokenBar.transform.localScale = new Vector3((bsTime - Time.time)/bsDelay, brokenBar.transform.localScale.y, brokenBar.transform.localScale.z);
		}
	}

	void FixedUpdate()
	{
		// Ends the lock once bsTime passes and resets the animator; after the midpoint the
		// animator shows state 2.
		if (bsBroken && Time.time > bsTime)
		{
			bsBroken = false;
			animator.SetInteger("brokenValue", 0);
		}
		else if (bsBroken && Time.time > bsHalfTime)
		{
			animator.SetInteger("brokenValue", 2);
		}

		// When rsTime is reached, a turn starts: the current angle is stored, double slots are
		// hidden and each slot shows its own letter.
		if (rotateSpecial && Time.time >= rsTime) 
		{
			if (!rsRotating) 
			{
				rsRotating = true;
				oldDegree = (int)transform.localEulerAngles.z;

				foreach(GearSlot gs in gearSlots) {
					if (gs.gearDoubleSlot != null) {
						gs.gearDoubleSlot.gameObject.SetActive(false);
					}
				}
				
				FixDoubleSlot(false);
				
				foreach(GearSlot gs in gearSlots) {
					gs.wordLevel.DisableAllHighlight();
				}
			}

			if (rsRotating) 
			{
				// Turns clockwise at 300 degrees per second, clearing highlights on every frame of
				// the turn.
				transform.Rotate(new Vector3(0, 0, -300) * Time.deltaTime);
				
				foreach(GearSlot gs in gearSlots) {
					gs.wordLevel.DisableAllHighlight();
				}
				
				// Starting from 0, the angle wraps to about 359 at once, so the difference is
				// already at least 90; the extra test waits until the angle drops to 270 or below.
				// From any other start, the first reading 90 or more away ends the turn.
				if (Mathf.Abs((int)transform.localEulerAngles.z - oldDegree) >= 90) 
				{
					if ((oldDegree == 0 && (int)transform.localEulerAngles.z <= 270) || oldDegree != 0) 
					{
						// Snaps to the nearest multiple of 90, schedules the next turn rsDelay
						// later, then shifts the slot data one step clockwise before restoring
						// double slots and checking the words.
						transform.localEulerAngles = new Vector3(0, 0, Mathf.Round(transform.localEulerAngles.z / 90) * 90);
						rsTime = Time.time + rsDelay;
						rsRotating = false;
						oldDegree = (int)transform.localEulerAngles.z;
						
						RotateClockwise();
						
						foreach(GearSlot gs in gearSlots) {
							if (gs.gearDoubleSlot != null) {
								gs.gearDoubleSlot.gameObject.SetActive(true);
							}
						}
					
						FixDoubleSlot(true);
					
						if (wordLevelManager.RecheckAllWords()) {
							TimeScoreManager.tsm.HandleNextRound (true);
						}
					}
				}
			}
		}

		// Returns the gear to 0 at 75 degrees per second by the shorter way: angles up to 180
		// decrease and larger ones increase. Within 1 degree of 0 it snaps and stops.
		if (rotating) {
			if (transform.localEulerAngles.z != 0) {
				if (transform.localEulerAngles.z <= 180) {
					transform.Rotate (new Vector3 (0, 0, -75) * Time.deltaTime);
				} else {
					transform.Rotate (new Vector3 (0, 0, 75) * Time.deltaTime);
				}

				if (transform.localEulerAngles.z <= 1 || transform.localEulerAngles.z >= 359) {
					transform.localEulerAngles = Vector3.zero;
				}

				if (transform.localEulerAngles.z == 0) {
					rotating = false;
				}
			} else {
				rotating = false;
			}
		}
	}

	void OnMouseDown()
	{
		// Only a gear the player can move plays the press sound.
		if(!rotateSpecial && !setGear && LevelData.levelData.enableSound == 1)
		{
			gearOnDown.Play();
			gearOnUp.Stop();
		}

		if (!rotateSpecial) {
			oldDegree = (int)transform.localEulerAngles.z;
		}

		if (!bsBroken && !rotateSpecial && !setGear)
		{

			// Pressing a movable gear makes it the front gear. Every other hidden gear that is not
			// set loses its letters, then all letters on the new front gear are shown.
			gearManager.BringToFront(this);

			for (int i = 1; i < gearManager.gears.Length; i++) {
				if (gearManager.gears[i].hiddenSpecial && !gearManager.gears[i].setGear) {
					foreach (GearSlot gs in gearManager.gears[i].gearSlots) {
						Color tempColor = gs.textMesh.color;
						tempColor.a = 0;
						gs.textMesh.color = tempColor; 

						if (gs.gearDoubleSlot != null && 
						    !gs.gearDoubleSlot.gearSlots[0].gear.rotateSpecial && 
						    !gs.gearDoubleSlot.gearSlots[1].gear.rotateSpecial && 
						    !gs.gearDoubleSlot.gearSlots[0].gear.setGear && 
						    !gs.gearDoubleSlot.gearSlots[1].gear.setGear) 
						{
							for (int x = 0; x < 2; x++) {
								tempColor = gs.gearDoubleSlot.textMesh[x].color;
								tempColor.a = 0;
								gs.gearDoubleSlot.textMesh[x].color = tempColor;
							}
						}
					}
				}
			}

			foreach (GearSlot gs in gearManager.gears[0].gearSlots) {
				Color tempColor = gs.textMesh.color;
				tempColor.a = 1;
				gs.textMesh.color = tempColor;

				if (gs.gearDoubleSlot != null) {
					for (int x = 0; x < 2; x++) {
						tempColor = gs.gearDoubleSlot.textMesh[x].color;
						tempColor.a = 1;
						gs.gearDoubleSlot.textMesh[x].color = tempColor;
					}
				}
			}

			// Pointer angle around the gear's screen position, in degrees from -180 to 180.
			Vector3 posScreen = Camera.main.WorldToScreenPoint(transform.position);
			float offsetX = Input.mousePosition.x - posScreen.x;
			float offsetY = Input.mousePosition.y - posScreen.y;
			float angle = Mathf.Atan2(offsetY, offsetX);
			angle *= 180f / Mathf.PI;
			
			adjust = angle - transform.localEulerAngles.z;

			// While dragging, double slots are hidden and FixDoubleSlot(false) makes every slot
			// show its own letter.
			foreach (GearSlot gs in gearSlots) {
				if (gs.gearDoubleSlot != null) {
					gs.gearDoubleSlot.gameObject.SetActive(false);
				}
			}

			foreach (GearSlot gs in gearSlots) {
				gs.wordLevel.DisableAllHighlight();
			}

			FixDoubleSlot(false);
		}
	}

	void OnMouseDrag()
	{
		if (!bsBroken && !rotateSpecial && !setGear) 
		{
			Vector3 posScreen = Camera.main.WorldToScreenPoint(transform.position);
			float offsetX = Input.mousePosition.x - posScreen.x;
			float offsetY = Input.mousePosition.y - posScreen.y;
			float angle = Mathf.Atan2(offsetY, offsetX);
			angle *= 180f / Mathf.PI;
			
			// Normalises the pointer angle to 0..360, subtracts the press offset, and wraps back
			// into range; for example, pointer 30 with adjust 100 gives -70, then 290.
			if (angle < 0)
			{
				angle += 360;
			}
			
			angle -= adjust;
			
			while (angle > 360 || angle < 0)
			{
				if (angle > 360)
				{
					angle -= 360;
				}
				if (angle < 0)
				{
					angle += 360;
				}
			}

			transform.localEulerAngles = new Vector3(0, 0, angle);
		}
	}

	void OnMouseUp()
	{
		if(!rotateSpecial && !setGear && LevelData.levelData.enableSound == 1)
		{
			gearOnDown.Stop();
			gearOnUp.Play();
		}

		if (!bsBroken && !rotateSpecial && !setGear) 
		{
			// Snaps to the nearest quarter: 44 becomes 0, 200 becomes 180, and 320 becomes 0.
			if ((transform.localEulerAngles.z < 45 && transform.localEulerAngles.z >= 0) ||
			    transform.localEulerAngles.z >= 315 && transform.localEulerAngles.z < 360) 
			{
				transform.localEulerAngles = new Vector3(0, 0, 0);
			}
			else if (transform.localEulerAngles.z < 135 && transform.localEulerAngles.z >= 45) 
			{
				transform.localEulerAngles = new Vector3(0, 0, 90);
			}
			else if (transform.localEulerAngles.z < 225 && transform.localEulerAngles.z >= 135) 
			{
				transform.localEulerAngles = new Vector3(0, 0, 180);
			}
			else if (transform.localEulerAngles.z < 315 && transform.localEulerAngles.z >= 225) 
			{
				transform.localEulerAngles = new Vector3(0, 0, 270);
			}

			foreach (GearSlot gs in gearSlots) {
				if (gs.gearDoubleSlot != null) {
					gs.gearDoubleSlot.gameObject.SetActive(true);
				}
			}

			int degreeDifference = (int)transform.localEulerAngles.z - oldDegree;

			// The 270/0 pair is one quarter across the wrap: 270 to 0 would read as -270, and 0 to
			// 270 as +270, so each is treated as a single step. Otherwise each 90 of difference is
			// one shift, with negative meaning clockwise; for example, 180 to 0 gives -180 and two
			// clockwise shifts.
			if ((int)transform.localEulerAngles.z == 0 && oldDegree == 270)
			{
				RotateCounterClockwise();
			}
			else if ((int)transform.localEulerAngles.z == 270 && oldDegree == 0)
			{
				RotateClockwise();
			}
            else if (degreeDifference < 0)
			{
                for (int i = 0; i < Mathf.Abs(degreeDifference); i += 90)
				{
					RotateClockwise();
				}
			}
            else if (degreeDifference > 0)
			{
                for (int i = 0; i < degreeDifference; i += 90)
				{
					RotateCounterClockwise();
				}
			}

			FixDoubleSlot(true);

			// Only a move that changed the quarter costs a move and counts toward breaking.
			if (degreeDifference != 0) {
				if (brokenSpecial)
				{
					// A broken gear's animator shows 2 after the first move and 4 after the
					// second. At bsMax the gear locks for bsDelay seconds and the count restarts.
					bsMoves++;

					if (bsMoves == 1) {
						animator.SetInteger("brokenValue", 2);
					} else if (bsMoves == 2) {
						animator.SetInteger("brokenValue", 4);
					}

					if (bsMoves >= bsMax) 
					{
						if(LevelData.levelData.enableSound == 1)
						{
							gearOnBreak.Play();
						}
						bsBroken = true;
						bsMoves = 0;
						bsTime = Time.time + bsDelay;
						bsHalfTime = Time.time + bsDelay/2;
					}
				}

			    TimeScoreManager.tsm.DecreaseMovesLeft();
			    TimeScoreManager.tsm.IncreaseMovesUsed();
			}
			
			// Solved words advance the round. With no moves left, the out-of-moves handler runs if
			// extra moves are still unused; otherwise the round ends unsolved.
			if (wordLevelManager.RecheckAllWords()) {
				TimeScoreManager.tsm.HandleNextRound (true);
			} else if (TimeScoreManager.tsm.movesLeft == 0 && !LevelData.levelData.extraMovesUsed) {
				TimeScoreManager.tsm.HandleOutOfMoves();
			} else if (TimeScoreManager.tsm.movesLeft == 0) {
				TimeScoreManager.tsm.HandleNextRound (false);
			}
		}
	}
	
	/// <summary>
	/// With allow true, slots under a double slot show no text, so only the double slot's letters
	/// appear. With allow false, or for slots without a double slot, each slot redraws its own
	/// text.
	/// </summary>
	public void FixDoubleSlot(bool allow = true)
	{
		foreach(GearSlot gs in gearSlots) 
		{
			if (gs.gearDoubleSlot != null && allow) {
				gs.textMesh.text = "";
			} else {
				gs.UpdateTextMesh();
			}
		}
	}

	/// <summary>
	/// Puts the gear back at the stored pre-move angle and shows its double slots again.
	/// </summary>
	public void FixAutoRotate()
	{
		transform.localEulerAngles = new Vector3(0, 0, oldDegree);

		foreach (GearSlot gs in gearSlots) 
		{
			if (gs.gearDoubleSlot != null) 
			{
				gs.gearDoubleSlot.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Makes every letter on a hidden gear fully opaque, including its double-slot letters.
	/// </summary>
	public void RemoveHidden()
	{
		if (hiddenSpecial) 
		{
			foreach (GearSlot gs in gearSlots) 
			{
				Color tempColor = gs.textMesh.color;
				tempColor.a = 1;
				gs.textMesh.color = tempColor;
				
				if (gs.gearDoubleSlot != null) 
				{
					for (int x = 0; x < 2; x++) 
					{
						tempColor = gs.gearDoubleSlot.textMesh[x].color;
						tempColor.a = 1;
						gs.gearDoubleSlot.textMesh[x].color = tempColor;
					}
				}
			}
		}
	}

	/// <summary>
	/// Shifts the slot data one quarter clockwise and needs exactly four slots, indexed 0 to 3.
	/// After SwapSlot runs on each neighbour pair, the wordLevel and gearDoubleSlot references move
	/// one index back while the slot objects move one index forward. As a result, gearSlots[p]
	/// still has the word level and double slot that position p had before the call.
	/// </summary>
	public void RotateClockwise()
	{
		// swap all

		// 1*
		gearSlots[0].wordLevel.SwapSlot(gearSlots[0], gearSlots[3]);

		// 2
		gearSlots[1].wordLevel.SwapSlot(gearSlots[1], gearSlots[0]);
		
		// 3
		gearSlots[2].wordLevel.SwapSlot(gearSlots[2], gearSlots[1]);
		
		// 4
		gearSlots[3].wordLevel.SwapSlot(gearSlots[3], gearSlots[2]);

		// swap each wordlevel

		WordLevel tempWordLevel = gearSlots[0].wordLevel;
		gearSlots[0].wordLevel = gearSlots[1].wordLevel;
		gearSlots[1].wordLevel = gearSlots[2].wordLevel;
		gearSlots[2].wordLevel = gearSlots[3].wordLevel;
		gearSlots[3].wordLevel = tempWordLevel;

		// swap each gdoubleslot
		GearDoubleSlot tempgds = gearSlots[0].gearDoubleSlot;
		gearSlots[0].gearDoubleSlot = gearSlots[1].gearDoubleSlot;
		gearSlots[1].gearDoubleSlot = gearSlots[2].gearDoubleSlot;
		gearSlots[2].gearDoubleSlot = gearSlots[3].gearDoubleSlot;
		gearSlots[3].gearDoubleSlot = tempgds;
		
		// Points each double slot back at the slot now beside it. Which half index is written
		// depends on the slot's position and isLeftHalf, and the double slot then redraws its
		// letters.
		for (int i = 0; i < gearSlots.Length; i++)
		{
			if (gearSlots[i].gearDoubleSlot != null) 
			{
				if (i == 0 || i == 1) 
				{
					if (gearSlots[i].gearDoubleSlot.isLeftHalf) {
						gearSlots[i].gearDoubleSlot.gearSlots[0] = gearSlots[i];
					} else {
						gearSlots[i].gearDoubleSlot.gearSlots[1] = gearSlots[i];
					}
				} 
				else if (i == 2 || i == 3) 
				{
					if (gearSlots[i].gearDoubleSlot.isLeftHalf) {
						gearSlots[i].gearDoubleSlot.gearSlots[1] = gearSlots[i];
					} else {
						gearSlots[i].gearDoubleSlot.gearSlots[0] = gearSlots[i];
					}
				}

				gearSlots[i].gearDoubleSlot.UpdateTextMesh();
			}
		}

		// swap gearslots array
		GearSlot tempGS = gearSlots[0];
		gearSlots[0] = gearSlots[3];
		gearSlots[3] = gearSlots[2];
		gearSlots[2] = gearSlots[1];
		gearSlots[1] = tempGS;

		// Reapplies depth and power visuals for every gear.
		gearManager.OrganizeGearPosition();
	}
	
	/// <summary>
	/// Mirror of RotateClockwise with the same invariant; here slot objects move one index back, so
	/// old 1 ends at 0 and old 0 at 3.
	/// </summary>
	public void RotateCounterClockwise()
	{
		// swap all

		// 1
		gearSlots[1].wordLevel.SwapSlot(gearSlots[1], gearSlots[2]);

		// 2
		gearSlots[0].wordLevel.SwapSlot(gearSlots[0], gearSlots[1]);
		
		// 4*
		gearSlots[3].wordLevel.SwapSlot(gearSlots[3], gearSlots[0]);
		
		// 3
		gearSlots[2].wordLevel.SwapSlot(gearSlots[2], gearSlots[3]);

		// swap each wordlevel
		
		WordLevel tempWordLevel = gearSlots[0].wordLevel;
		gearSlots[0].wordLevel = gearSlots[3].wordLevel;
		gearSlots[3].wordLevel = gearSlots[2].wordLevel;
		gearSlots[2].wordLevel = gearSlots[1].wordLevel;
		gearSlots[1].wordLevel = tempWordLevel;

		// swap each gdoubleslot
		GearDoubleSlot tempgds = gearSlots[0].gearDoubleSlot;
		gearSlots[0].gearDoubleSlot = gearSlots[3].gearDoubleSlot;
		gearSlots[3].gearDoubleSlot = gearSlots[2].gearDoubleSlot;
		gearSlots[2].gearDoubleSlot = gearSlots[1].gearDoubleSlot;
		gearSlots[1].gearDoubleSlot = tempgds;

		for (int i = 0; i < gearSlots.Length; i++)
		{
			if (gearSlots[i].gearDoubleSlot != null) 
			{
				if (i == 0 || i == 1) 
				{
					if (gearSlots[i].gearDoubleSlot.isLeftHalf) {
						gearSlots[i].gearDoubleSlot.gearSlots[1] = gearSlots[i];
					} else {
						gearSlots[i].gearDoubleSlot.gearSlots[0] = gearSlots[i];
					}
				} 
				else if (i == 2 || i == 3) 
				{
					if (gearSlots[i].gearDoubleSlot.isLeftHalf) {
						gearSlots[i].gearDoubleSlot.gearSlots[0] = gearSlots[i];
					} else {
						gearSlots[i].gearDoubleSlot.gearSlots[1] = gearSlots[i];
					}
				}
				
				gearSlots[i].gearDoubleSlot.UpdateTextMesh();
			}
		}

		// swap gearslots array
		GearSlot tempGS = gearSlots[0];
		gearSlots[0] = gearSlots[1];
		gearSlots[1] = gearSlots[2];
		gearSlots[2] = gearSlots[3];
		gearSlots[3] = tempGS;

		gearManager.OrganizeGearPosition();
	}

	/// <summary>
	/// Coroutine that turns the gear back to 0 through the rotating flag, then applies the matching
	/// slot shifts. rotating is set before the first yield, so a caller waiting on it sees the turn
	/// in progress. Because the target is 0, the difference is minus the start angle: from 270 the
	/// gear turns up through 360, yet its three clockwise shifts leave the same data as one
	/// counterclockwise shift.
	/// </summary>
	public IEnumerator RotateToCorrectPosition()
	{
		oldDegree = (int)transform.localEulerAngles.z;
		rotating = true;
		FixDoubleSlot(false);
		gearManager.BringToFront(this);
		
		foreach (GearSlot gs in gearSlots) {
			if (gs.gearDoubleSlot != null) {
				gs.gearDoubleSlot.gameObject.SetActive(false);
			}
		}
		
		while (rotating) 
		{
			yield return null;
		}
		
		int degreeDifference = (int)transform.localEulerAngles.z - oldDegree;
		
		if (degreeDifference < 0)
		{
            for (int i = 0; i < Mathf.Abs(degreeDifference); i += 90)
			{
				RotateClockwise();
			}
		}
        else if (degreeDifference > 0)
		{
            for (int i = 0; i < degreeDifference; i += 90)
			{
				RotateCounterClockwise();
			}
		}
		
		foreach (GearSlot gs in gearSlots) {
			if (gs.gearDoubleSlot != null) {
				gs.gearDoubleSlot.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Toggles at most one double slot per call and reports whether it did, so callers can loop
	/// with pauses between toggles.
	/// </summary>
	public bool SwapToCorrectSide()
	{
		bool swapped = false;

		foreach (GearSlot gs in gearSlots) {
			if (gs.gearDoubleSlot != null) {
				if (gs.gearDoubleSlot.SwapToCorrectSide())
				{
					swapped = true;
					break;
				}
			}
		}

		return swapped;
	}
}
