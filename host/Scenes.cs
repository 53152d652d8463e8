/*
 * Builds each scene in code from its name. Build empties the blocked and shownBy registries and
 * then hands off to that scene's builder. The builders, including Gameplay in the other half of
 * this partial class, create objects through Obj and Add. They dress them with Text, Gui, Texture
 * and Anim, and wire the scripts by setting their fields. A name that matches no case builds
 * nothing, unless it starts with "gameplay", in which case the rest is read as a level number.
 */
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;

// Builds each scene that the scripts load by name, and wires its objects as the Unity scene does.
// Blank art: no sprites, sounds or fonts; the texts that the art would show are plain texts.
public static partial class Scenes
{
	// the objects whose clicks the gameplay's InputBlocker takes while it is active
	public static readonly HashSet<GameObject> blocked = new HashSet<GameObject>();
	// the buttons of animated dialogs, each with the animator and bool parameter that show it
	public static readonly Dictionary<GameObject, KeyValuePair<Animator, string>> shownBy = new Dictionary<GameObject, KeyValuePair<Animator, string>>();

	static void ShownBy(Animator animator, string parameter, params GameObject[] buttons)
	{
		// A button registered twice keeps only the last animator and parameter.
		foreach (GameObject button in buttons) shownBy[button] = new KeyValuePair<Animator, string>(animator, parameter);
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name, parent);
		// Passing active = false creates the object inactive; every builder uses this for parts
		// that start hidden.
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		// Each Add creates a fresh object for its component, so two Adds with the same name give
		// two separate objects.
		return Obj(name, parent).AddComponent<T>();
	}

	static TextMesh Text(string name, GameObject parent = null, string text = "")
	{
		TextMesh mesh = Add<TextMesh>(name, parent);
		// Each text gets a Renderer next to its TextMesh.
		mesh.gameObject.AddComponent<Renderer>();
		mesh.text = text;
		return mesh;
	}

	static GUIText Gui(GameObject go, string text = "")
	{
		GUIText gui = go.AddComponent<GUIText>();
		gui.text = text;
		// Every GUIText made here has font size 32.
		gui.fontSize = 32;
		return gui;
	}

	static GUITexture Texture(GameObject go)
	{
		GUITexture texture = go.AddComponent<GUITexture>();
		// Every texture is a blank 640 by 64 texture.
		texture.texture = new Texture { width = 640, height = 64 };
		return texture;
	}

	static Animator Anim(GameObject go, string state = "")
	{
		Animator animator = go.AddComponent<Animator>();
		// The default state is the empty string. Only Instructions passes a starting page.
		animator.state = state;
		return animator;
	}

	static void LevelNumber()
	{
		GameObject go = Obj("levelNumber");
		// The level number is a GUIText on its own object, with levelNumberTxt and FontResizer
		// added after it.
		Gui(go);
		go.AddComponent<levelNumberTxt>();
		go.AddComponent<FontResizer>();
	}

	public static void Build(string name)
	{
		// Both registries are emptied, so no object of the previous scene stays blocked or shown.
		blocked.Clear();
		shownBy.Clear();
		switch (name)
		{
			case "title": Title(); break;
			case "levelSelection": LevelSelection(); break;
			// Only the base instructions start at page "i1" with paging on. The others start on
			// their own named page.
			case "instructions": Instructions(true, "i1"); break;
			case "instructions_automatic": Instructions(false, "automatic"); break;
			case "instructions_breakable": Instructions(false, "breakable"); break;
			case "instructions_checker": Instructions(false, "checker"); break;
			case "instructions_backward": Instructions(false, "backward"); break;
			case "instructions_hidden": Instructions(false, "hidden"); break;
			case "toolbox": Toolbox(); break;
			// The radio bonus reuses the gameplay layout with level 1000.
			case "gameplay_radioBonus": Gameplay(1000); break;
			case "score": Score(true); break;
			case "score_bonus": Score(false); break;
			case "ad": Add<AdMob>("ad"); break;
			case "store": Store(); break;
			case "morelevels": MoreLevels(); break;
			default:
				// Worked example: "gameplay7" becomes Substring(8) = "7", which is level 7. A
				// suffix that is not a number makes int.Parse throw a FormatException.
				if (name.StartsWith("gameplay")) Gameplay(int.Parse(name.Substring(8)));
				break;
		}
	}

	static void Title()
	{
		Add<LevelData>("LevelData");
		Add<TitleAsyncLoad>("title");
		Add<ScreenTimeout>("screenTimeout");
		Add<PushBackToClose>("pushBackToClose");
	}

	static void LevelSelection()
	{
		Animator clockHands = Anim(Obj("clockHands"));
		for (int i = 0; i < 12; i++)
		{
			// Objects are named lock1 to lock12 but hold levels 0 to 11, the same numbers as
			// gameplay0 to gameplay11.
			Locks lockBtn = Add<Locks>("lock" + (i + 1));
			lockBtn.level = i;
			lockBtn.animator = Anim(lockBtn.gameObject);
			// All twelve locks share one clockHands animator.
			lockBtn.clockHands = clockHands;
		}
		DetailedUI detailedUI = Add<DetailedUI>("detailedUI");
		detailedUI.animator = Anim(detailedUI.gameObject);
		detailedUI.levelText = Text("level", detailedUI.gameObject);
		detailedUI.recordText = Text("record", detailedUI.gameObject);
		detailedUI.movesUsedText = Text("movesUsed", detailedUI.gameObject);
		detailedUI.bestTimeText = Text("bestTime", detailedUI.gameObject);
		Add<LevelStartBtn>("start");
		RadioBonusBtn radio = Add<RadioBonusBtn>("radio");
		radio.animator = Anim(radio.gameObject);
		BonusLevelDialog bonusDialog = Add<BonusLevelDialog>("bonusDialog");
		bonusDialog.animator = Anim(bonusDialog.gameObject);
		Text("message", bonusDialog.gameObject, "Unlock all levels to play the Restricted Airspace Radio Bonus.");
		ShownBy(bonusDialog.animator, "isShow", Add<BonusLevelDialogCloseBtn>("bonusDialogClose").gameObject);
		Add<StoreBtn>("store");
		BgmSoundDialog soundDialog = Add<BgmSoundDialog>("soundDialog");
		soundDialog.animator = Anim(soundDialog.gameObject);
		foreach (string button in new[] { "soundOpen", "music", "effects", "soundClose" })
		{
			BgmSoundDialogBtns btn = Add<BgmSoundDialogBtns>(button);
			btn.OpenBtn = button == "soundOpen";
			btn.BgmToggle = button == "music";
			btn.SfxToggle = button == "effects";
			btn.CloseBtn = button == "soundClose";
			btn.animator = soundDialog.animator;
			// Every button except soundOpen is registered as shown by the dialog's isShow.
			if (!btn.OpenBtn) ShownBy(soundDialog.animator, "isShow", btn.gameObject);
		}
		// Background music is an AudioSource object that also gets a BgmSound script.
		Add<AudioSource>("bgm").gameObject.AddComponent<BgmSound>();
		Add<PushBackToClose>("pushBackToClose");
	}

	static void Instructions(bool pages, string page)
	{
		Instructions instructions = Add<Instructions>("instructions");
		instructions.baseInstructions = pages;
		instructions.animator = Anim(instructions.gameObject, page);
		// The "next" trigger moves "i1" to "i2" and "i2" to "i3". A page such as "automatic"
		// matches neither starting state, so "next" changes nothing there.
		instructions.animator.AddTransition("next", "i2", "i1");
		instructions.animator.AddTransition("next", "i3", "i2");
		Add<InstructionSkipBtn>("skip");
		LevelNumber();
	}

	static void Toolbox()
	{
		Add<ToolboxYesNoBtn>("yes").yesBtn = true;
		Add<ToolboxYesNoBtn>("no");
		// Each counter is a GUIText object whose ToolboxAmount has exactly one of the three flags
		// set.
		Gui(Obj("setGearAmount")).gameObject.AddComponent<ToolboxAmount>().setGear = true;
		Gui(Obj("extraTimeAmount")).gameObject.AddComponent<ToolboxAmount>().extraTime = true;
		Gui(Obj("extraMovesAmount")).gameObject.AddComponent<ToolboxAmount>().extraMoves = true;
		LevelNumber();
	}

	static void MoreLevels()
	{
		TextMesh text = Text("continue", null, "Click to continue");
		// The script is given the text it sits on.
		text.gameObject.AddComponent<ClickToContinue>().textMesh = text;
	}

	static void Score(bool levels)
	{
		ScoreBar bar = Add<ScoreBar>("scoreBar");
		bar.scoreBar = Anim(bar.gameObject);
		ScoreItems items = Add<ScoreItems>("scoreItems");
		items.scoreItems = Anim(items.gameObject);
		items.timer = Text("timeLeft", items.gameObject);
		items.movesLeft = Text("movesLeft", items.gameObject);
		items.movesUsed = Text("movesUsed", items.gameObject);
		items.timerScore = Text("timerScore", items.gameObject);
		items.movesLeftScore = Text("movesLeftScore", items.gameObject);
		items.movesUsedScore = Text("movesUsedScore", items.gameObject);
		items.score = Text("score", items.gameObject);
		TextMesh round = Text("round");
		round.gameObject.AddComponent<ScoreRound>().roundNumber = round;
		WordsPanel words = Add<WordsPanel>("words");
		words.textMesh = new[] { Text("word1", words.gameObject), Text("word2", words.gameObject), Text("word3", words.gameObject) };
		UIButtons buttons = Add<UIButtons>("buttons");
		buttons.animator = Anim(buttons.gameObject);
		Score_Particles fireworks = Add<Score_Particles>("fireworks");
		fireworks.gameObject.AddComponent<AudioSource>();
		// The fireworks animation is chosen when the scene is built, from
		// LevelData.levelData.success at that moment. When it plays, PlaySoundEffect is sent after
		// 1 s.
		if (LevelData.levelData.success)
		{
			Animator animator = Anim(fireworks.gameObject);
			animator.AddEvent("fireworks", 1, "PlaySoundEffect");
			animator.Play("fireworks");
		}
		// levels is true for "score" and false for "score_bonus". The bonus gets only a button
		// back to level selection.
		if (levels)
		{
			ShownBy(buttons.animator, "showNextLvl", Add<ScoreCTC>("next").gameObject);
			Add<ScoreRetry>("retry");
			Add<ScoreLevelSelection>("levelSelection");
		}
		else
		{
			Add<CamRetLevelSelection>("levelSelection");
		}
	}

	static void Store()
	{
		Add<StoreHandler>("storeHandler");
		Add<StoreRestorePurchases>("restorePurchases");
		// Page one starts shown. Page two, the description, prev and all five icons start hidden,
		// and next starts shown.
		GameObject page1 = Obj("itemSelection"), page2 = Obj("itemSelection2", null, false);
		GameObject description = Obj("description", null, false);
		GUIText itemDescription = Gui(Obj("itemDescription", description)), itemCost = Gui(Obj("itemCost", description));
		GameObject next = Obj("next"), prev = Obj("prev", null, false);
		GameObject itemTime = Obj("itemTime", null, false), itemMoves = Obj("itemMoves", null, false), itemGears = Obj("itemGears", null, false);
		GameObject itemLevels = Obj("itemLevels", null, false), itemAds = Obj("itemAds", null, false);
		foreach (string name in new[] { "time", "moves", "gear", "levels", "ads" })
		{
			// "levels" and "ads" go on page two; the other three go on page one.
			StoreItemSelection item = Add<StoreItemSelection>(name, name == "levels" || name == "ads" ? page2 : page1);
			item.extraTime = name == "time";
			item.extraMoves = name == "moves";
			item.setGear = name == "gear";
			item.unlockLevels = name == "levels";
			item.removeAds = name == "ads";
			// The chain of checks picks the matching icon, and "ads" is the last choice.
			item.itemIcon = item.extraTime ? itemTime : item.extraMoves ? itemMoves : item.setGear ? itemGears : item.unlockLevels ? itemLevels : itemAds;
			item.itemDescription = itemDescription;
			item.itemCost = itemCost;
			// Each item's itemSelection is the page it was placed on.
			item.itemSelection = item.transform.parent.gameObject;
			item.description = description;
			item.prevButton = prev;
			item.nextButton = next;
		}
		StoreItemBuyBtn buy = Add<StoreItemBuyBtn>("buy", description);
		buy.itemTime = itemTime;
		buy.itemMoves = itemMoves;
		buy.itemGears = itemGears;
		buy.itemLevels = itemLevels;
		buy.itemRemoveAds = itemAds;
		StoreItemCancelBtn cancel = Add<StoreItemCancelBtn>("cancel", description);
		cancel.itemSelection = page1;
		cancel.itemSelection2 = page2;
		cancel.description = description;
		cancel.itemTime = itemTime;
		cancel.itemMoves = itemMoves;
		cancel.itemGears = itemGears;
		cancel.itemLevels = itemLevels;
		cancel.itemAds = itemAds;
		cancel.nextBtn = next;
		cancel.prevBtn = prev;
		foreach (GameObject button in new[] { next, prev })
		{
			StoreNextPrevBtn nextPrev = button.AddComponent<StoreNextPrevBtn>();
			nextPrev.nextBtn = button == next;
			// Each navigation button holds the other one, so it can swap which of the two is
			// shown.
			nextPrev.otherButton = button == next ? prev : next;
			nextPrev.itemSelection = page1;
			nextPrev.itemSelection2 = page2;
			nextPrev.cancelBtn = cancel;
		}
		StoreMessageDialog dialog = Add<StoreMessageDialog>("messageDialog");
		dialog.animator = Anim(dialog.gameObject);
		dialog.guiText = Gui(dialog.gameObject);
		Add<StoreMessageDialogCloseBtn>("messageClose", dialog.gameObject);
		Add<StoreRestoreBtn>("restore");
		Add<StoreCloseBtn>("close");
		GameObject background = Obj("background");
		Texture(background);
		// The store background is a blank texture with ResResizer.
		background.AddComponent<ResResizer>();
	}
}
