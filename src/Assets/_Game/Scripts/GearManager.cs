/*
 * Keeps the gears in front-to-back order, with gears[0] as the active gear, and maps that order to
 * depth and power visuals. At start it scrambles the gears, optionally holding one fixed. On
 * request it runs an automatic solve that turns each gear to 0 and then flips its double slots.
 */
using UnityEngine;
using System.Collections;
using Soomla.Store;

public class GearManager : MonoBehaviour 
{
	public Gear[] gears;
	public WordLevelManager wordLevelManager;
	public bool TriggerRotateToCorrectPosition;
	public bool rotatingToCorrectPosition;
	public bool SetMinMoveLimit;

	void Start()
	{
		OrganizeGearPosition();
		RandomizeGearRotation();

		if (SetMinMoveLimit) 
		{
			// Adds one extra move per gear when the minimum move limit is on.
			for (int i = 0; i < gears.Length; i++) {
				TimeScoreManager.tsm.IncreaseMoveLeft();
			}
		}
	}

	void Update()
	{
		if (TriggerRotateToCorrectPosition) 
		{
			TriggerRotateToCorrectPosition = false;
			StartCoroutine(RotateToCorrectPosition());
		}
	}

	/// <summary>
	/// Moves g to index 0 and shifts the gears before it back by one, keeping their order; for
	/// example, [A,B,C,D] with C gives [C,A,B,D].
	/// </summary>
	public void BringToFront(Gear g)
	{
		if (gears[0] != g)
		{
			int loc = 0;
			for (int i = 0; i < gears.Length; i++)
			{
				if (gears[i] == g)
				{
					loc = i;
					break;
				}
			}

			for (int i = loc; i > 0; i--)
			{
				gears[i] = gears[i-1];
			}

			gears[0] = g;

			OrganizeGearPosition();
		}
	}

	public void OrganizeGearPosition()
	{
		for (int i = 0; i < gears.Length; i++) {
			// Depth is 5 per index, so the front gear sits at z 0. Gears after the first are
			// powered off, and their sprites, except one named highlight, are drawn at half alpha;
			// rotateSpecial gears stay powered.
			gears[i].transform.position = new Vector3(gears[i].transform.position.x, gears[i].transform.position.y, i*5);

			if (i > 0 && !gears[i].rotateSpecial)
			{
				gears[i].animator.SetBool("powerOn", false);
				gears[i].animator.SetBool("powerOff", true);
				
				SpriteRenderer[] srs = gears[i].GetComponentsInChildren<SpriteRenderer>();
				for (int j = 0; j < srs.Length; j++)
				{
					if (string.Compare(srs[j].name, "highlight") != 0) {
						Color tempColor = srs[j].renderer.materials[0].color;
						tempColor.a = .5f;
						srs[j].renderer.materials[0].color = tempColor;
					}
				}
			}
			else 
			{
				gears[i].animator.SetBool("powerOff", false);
				gears[i].animator.SetBool("powerOn", true);
				SpriteRenderer[] srs = gears[i].GetComponentsInChildren<SpriteRenderer>();
				for (int j = 0; j < srs.Length; j++)
				{
					Color tempColor = srs[j].renderer.materials[0].color;
					tempColor.a = 1;
					srs[j].renderer.materials[0].color = tempColor;
				}
			}
		}
	}

	public void RandomizeGearRotation()
	{
		int loc = 0;

		// A set-gear item picks a random gear that does not auto-rotate to stay fixed, then takes
		// one from the level count and from the store inventory.
		if (LevelData.levelData.setGear && LevelData.levelData.setGearAmt > 0) {

			do {
				loc = Random.Range(0, gears.Length);
			} while (gears[loc].rotateSpecial);

			if (gears[loc].hiddenSpecial)
			{
				gears[loc].RemoveHidden();
			}

			LevelData.levelData.setGearAmt--;
			StoreInventory.TakeItem(StoreAssets.SET_GEAR.ItemId, 1);
		}

		do {
			for (int i = 0; i < gears.Length; i++)
			{
				if (!LevelData.levelData.setGear || loc != i) {

					// Each other gear gets 1 to 3 quarter turns, plus one more if it lands back on
					// 0, with a counterclockwise slot shift for each turn. The scramble repeats
					// while more than one word is already solved.
					int numtimes = Random.Range(1, 4);
					for (int w = 0; w < numtimes; w++) {
						gears[i].gameObject.transform.Rotate(new Vector3(0, 0, 90));
						gears[i].RotateCounterClockwise();
					}
					
					if (Mathf.Round(gears[i].transform.localEulerAngles.z) % 360 == 0) {
						gears[i].gameObject.transform.Rotate(new Vector3(0, 0, 90));
						gears[i].RotateCounterClockwise();
					}


				}
				else 
				{
					gears[i].setGear = true;
					gears[i].originalContainer.SetActive(false);
					gears[i].setContainer.SetActive(true);
				}
			}
		} while(wordLevelManager.GetSuccessfulWordCount() > 1);

		// If the fixed gear was in front, gears[1] is brought ahead of it.
		if (LevelData.levelData.setGear && loc == 0) {
			BringToFront(gears[1]);

			if (gears[0].hiddenSpecial)
			{
				gears[0].RemoveHidden();
			}
		}

		wordLevelManager.RecheckAllWords();

	}

	public IEnumerator RotateToCorrectPosition()
	{
		rotatingToCorrectPosition = true;

		foreach (Gear g in gears)
		{
			foreach (GearSlot gs in g.gearSlots) 
			{
				gs.wordLevel.DisableAllHighlight();
			}
		}

		// first rotate to correct degree
		foreach (Gear g in gears)
		{
			// Gears turn one after another; the wait starts immediately because rotating is set
			// before the coroutine first yields.
			StartCoroutine(g.RotateToCorrectPosition());

			while(g.rotating) {
				yield return null;
			}
		}

		yield return new WaitForSeconds(1);

		// then swap to correct side, if needed
		foreach (Gear g in gears)
		{
			// Flips each gear's double slots one at a time, with half-second pauses, until none
			// needs flipping.
			while (g.SwapToCorrectSide())
			{
				yield return new WaitForSeconds(.5f);
			}
		}

		wordLevelManager.RecheckAllWords();

		rotatingToCorrectPosition = false;
	}
}
