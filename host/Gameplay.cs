/*
 * Builds a gameplay scene in one pass. Gameplay creates the manager scripts first and then three
 * gears, each with four slots. It joins neighbouring gears with two double slots, adds the
 * dialogs, and then cross-links everything by assigning script fields. The level number only sets
 * flags: which row rule and which gear special the level gets. Gear, HighlightOf and DoubleSlot
 * are helpers for Gameplay. They put clickable objects into Scenes.blocked and dialog buttons into
 * Scenes.shownBy, and Scenes.Build empties both before each scene.
 */
using UnityEngine;

// The gameplay scenes (gameplay0 to gameplay11 and gameplay_radioBonus): one layout, with the level's special.
public static partial class Scenes
{
	static readonly string[] SlotNames = { "top", "right", "bottom", "left" };

	static void Gameplay(int level)
	{
		// the scripts are added in their start order: TimeScoreManager, TimerFill, Dictionary,
		// WordLevelManager, the WordLevels, GearManager, the gears, then the rest
		TimeScoreManager tsm = Add<TimeScoreManager>("timeScoreManager");
		tsm.gameObject.AddComponent<AudioSource>();
		tsm.timeLeft = 90;
		tsm.movesLeft = 5;
		// "01:30" is the 90 seconds of timeLeft written as minutes and seconds, so the two values
		// are changed together.
		tsm.timer = Gui(Obj("timer"), "01:30");
		tsm.textMovesLeft = Gui(Obj("movesLeft"));
		GameObject timerFill = Obj("timerFill");
		Texture(timerFill);
		timerFill.AddComponent<TimerFill>();
		timerFill.AddComponent<ResResizer>();
		Dictionary dictionary = Add<Dictionary>("dictionary");
		WordLevelManager words = Add<WordLevelManager>("wordLevelManager");
		// Only levels 8, 9 and 10 highlight a row just on success. The radio bonus passes 1000, so
		// it gets neither this rule nor the backward words.
		words.highlightOnlyOnSuccess = level >= 8 && level <= 10;
		// Only level 11 asks for two backward words; every other level asks for none.
		words.numOfBackwards = level == 11 ? 2 : 0;
		words.wordLevels = new WordLevel[3];
		// Row order matters: index 0 is top, 1 is middle and 2 is bottom, as read back further
		// down.
		string[] rowNames = { "topRow", "middleRow", "bottomRow" };
		for (int r = 0; r < 3; r++)
		{
			words.wordLevels[r] = Add<WordLevel>(rowNames[r], words.gameObject);
			words.wordLevels[r].dictionary = dictionary;
		}
		GearManager gearManager = Add<GearManager>("gearManager");
		gearManager.wordLevelManager = words;
		gearManager.SetMinMoveLimit = true;
		tsm.gearManager = gearManager;
		tsm.wordLevelManager = words;
		Gear[] gears = new Gear[3];
		for (int i = 0; i < 3; i++)
		{
			// Gears are 300 units apart, at x = 340, 640 and 940, with y fixed at 360 by Gear.
			gears[i] = Gear("gear" + (i + 1), 340 + 300 * i, gearManager, words);
		}
		// The manager gets its own copy of the array. The specials set below still reach it,
		// because both arrays hold the same Gear objects.
		gearManager.gears = (Gear[])gears.Clone();
		// Worked levels: 2 and 3 rotate the middle gear, and 4 to 7 break the right gear. Only
		// 1000 hides the middle and right gears. Levels 0 and 1 have no gear special.
		gears[1].rotateSpecial = level == 2 || level == 3;
		gears[2].brokenSpecial = level >= 4 && level <= 7;
		gears[1].hiddenSpecial = gears[2].hiddenSpecial = level == 1000;

		WordLevel top = words.wordLevels[0], middle = words.wordLevels[1], bottom = words.wordLevels[2];
		// Slot indices follow SlotNames: 0 top, 1 right, 2 bottom, 3 left. The top and bottom rows
		// take that slot from each gear, left to right.
		top.gearSlots = new[] { gears[0].gearSlots[0], gears[1].gearSlots[0], gears[2].gearSlots[0] };
		bottom.gearSlots = new[] { gears[0].gearSlots[2], gears[1].gearSlots[2], gears[2].gearSlots[2] };
		// The middle row holds single slots only at its ends, the left gear's left slot and the
		// right gear's right slot. The inner right and left slots belong to the double slots.
		middle.gearSlots = new[] { gears[0].gearSlots[3], gears[2].gearSlots[1] };
		middle.gearDoubleSlots = new[] { DoubleSlot("double1", gears[0], gears[1], words), DoubleSlot("double2", gears[1], gears[2], words) };
		// Top and bottom rows have no double slots and get empty arrays, not null.
		top.gearDoubleSlots = bottom.gearDoubleSlots = new GearDoubleSlot[0];
		foreach (Gear gear in gears)
		{
			for (int k = 0; k < 4; k++)
			{
				// Right (1) and left (3) slots map to the middle row, including the four slots
				// that are halves of double slots.
				gear.gearSlots[k].wordLevel = k == 0 ? top : k == 2 ? bottom : middle;
			}
		}

		FlashinessContainer flashiness = Add<FlashinessContainer>("flashiness");
		flashiness.victory = Anim(Obj("victory", flashiness.gameObject));
		flashiness.warningLights = Anim(Obj("warningLights", flashiness.gameObject));
		Add<InputBlocker>("inputBlocker");
		StartGame startGame = Add<StartGame>("startGame");
		startGame.timeScoreManager = tsm;
		Animator intro = Anim(startGame.gameObject);
		// One second into "intro", StartCountdown is sent to the scripts on startGame's object.
		intro.AddEvent("intro", 1, "StartCountdown");
		intro.Play("intro");

		ForfeitBtn forfeit = Add<ForfeitBtn>("forfeit");
		// The forfeit button joins the gears and double slots in the set whose clicks the
		// InputBlocker takes.
		blocked.Add(forfeit.gameObject);
		forfeit.forfeitDialog = Anim(Obj("forfeitDialog"));
		Text("question", forfeit.forfeitDialog.gameObject, "Forfeit this level?");
		foreach (string name in new[] { "forfeitYes", "forfeitNo" })
		{
			ForfeitYesNoBtn button = Add<ForfeitYesNoBtn>(name, forfeit.forfeitDialog.gameObject);
			button.YesBtn = name == "forfeitYes";
			button.forfeitDialog = forfeit.forfeitDialog;
			// Both answer buttons count as shown while the dialog's showUI bool is set.
			ShownBy(forfeit.forfeitDialog, "showUI", button.gameObject);
		}

		IngameIAP iap = Add<IngameIAP>("ingameIAP");
		iap.animator = Anim(iap.gameObject);
		iap.yesBtn = Add<IngameYesNoBtn>("iapYes", iap.gameObject);
		iap.yesBtn.yesBtn = true;
		iap.noBtn = Add<IngameYesNoBtn>("iapNo", iap.gameObject);
		ShownBy(iap.animator, "showToolbox", iap.yesBtn.gameObject, iap.noBtn.gameObject);
		// Passing false makes the time and moves groups start inactive, so neither description
		// shows until the scripts turn one on.
		iap.time = Obj("time", iap.gameObject, false);
		iap.timeDesc1 = Text("timeDesc1", iap.time, "Use one of your extra times?").gameObject;
		iap.timeDesc2 = Text("timeDesc2", iap.time, "Out of time. Buy extra time?").gameObject;
		iap.moves = Obj("moves", iap.gameObject, false);
		iap.movesDesc1 = Text("movesDesc1", iap.moves, "Use one of your extra moves?").gameObject;
		iap.movesDesc2 = Text("movesDesc2", iap.moves, "Out of moves. Buy extra moves?").gameObject;

		messageUI message = Add<messageUI>("messageUI");
		message.gameObject.AddComponent<AudioSource>();
		tsm.messageUI = Anim(message.gameObject);
		// Setting "complete" plays the "complete" state. At 2 s it sends PlayFireworksSound and
		// then PrepareForAutoRotation, in the order added. "fail" sends ShowBestConfig at 1 s.
		tsm.messageUI.AddTransition("complete", "complete");
		tsm.messageUI.AddEvent("complete", 2, "PlayFireworksSound");
		tsm.messageUI.AddEvent("complete", 2, "PrepareForAutoRotation");
		tsm.messageUI.AddTransition("fail", "fail");
		tsm.messageUI.AddEvent("fail", 1, "ShowBestConfig");
		LevelNumber();
	}

	static Gear Gear(string name, float x, GearManager gearManager, WordLevelManager words)
	{
		Gear gear = Add<Gear>(name);
		GameObject go = gear.gameObject;
		// Every gear is registered as blocked, so the InputBlocker takes its clicks.
		blocked.Add(go);
		go.transform.position = new Vector3(x, 360, 0);
		gear.gearManager = gearManager;
		gear.wordLevelManager = words;
		gear.animator = Anim(go);
		go.AddComponent<SpriteRenderer>();
		// Each gear gets three AudioSources on its object.
		for (int i = 0; i < 3; i++) go.AddComponent<AudioSource>();
		gear.originalContainer = Obj("originalContainer", go);
		// Only originalContainer starts active; the auto, broken and set containers start hidden.
		gear.autoContainer = Obj("autoContainer", go, false);
		gear.brokenContainer = Obj("brokenContainer", go, false);
		gear.setContainer = Obj("setContainer", go, false);
		gear.back_1 = Obj("back_1", go);
		gear.bolts = Obj("bolts", go);
		gear.brokenBar = Obj("brokenBar", go);
		Add<PowerButtonRotation>("power", go).parentGO = go;
		gear.gearSlots = new GearSlot[4];
		for (int k = 0; k < 4; k++)
		{
			GearSlot slot = Add<GearSlot>(SlotNames[k], go);
			slot.gear = gear;
			// The letter text sits under a "pivot" child of the slot, and LetterRotation is added
			// to the text itself.
			slot.textMesh = Text("letter", Obj("pivot", slot.gameObject));
			slot.textMesh.gameObject.AddComponent<LetterRotation>();
			slot.highlightAnimator = HighlightOf(slot.gameObject);
			slot.highlight = slot.highlightAnimator.gameObject;
			gear.gearSlots[k] = slot;
		}
		return gear;
	}

	// a highlight lights when its animator's isEnabled is set, and its clip event plays the particles
	static Animator HighlightOf(GameObject parent)
	{
		GameObject go = Obj("highlight", parent);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<ParticleSystem>();
		go.AddComponent<Highlight>();
		Animator animator = Anim(go);
		// Setting isEnabled true plays "lit", and setting it false plays the empty state. "lit"
		// sends TriggerParticle with no delay, at the next timer step.
		animator.AddTransition("isEnabled", "lit");
		animator.AddTransition("!isEnabled", "");
		animator.AddEvent("lit", 0, "TriggerParticle");
		return animator;
	}

	// where two gears overlap: the left gear's right slot and the right gear's left slot
	static GearDoubleSlot DoubleSlot(string name, Gear left, Gear right, WordLevelManager words)
	{
		GearDoubleSlot slot = Add<GearDoubleSlot>(name);
		blocked.Add(slot.gameObject);
		// Every double slot built here is marked as the left half.
		slot.isLeftHalf = true;
		slot.gearSlots = new[] { left.gearSlots[1], right.gearSlots[3] };
		// Both halves point back to the same double slot, so either gear can reach it.
		left.gearSlots[1].gearDoubleSlot = right.gearSlots[3].gearDoubleSlot = slot;
		slot.wordLevelManager = words;
		// Two texts: index 0 "front" and index 1 "back".
		slot.textMesh = new[] { Text("front", slot.gameObject), Text("back", slot.gameObject) };
		slot.animator = Anim(slot.gameObject);
		slot.effect = slot.gameObject.AddComponent<ParticleSystem>();
		slot.gameObject.AddComponent<AudioSource>();
		slot.highlightAnimator = HighlightOf(slot.gameObject);
		slot.highlight = slot.highlightAnimator.gameObject;
		return slot;
	}
}
