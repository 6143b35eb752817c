// The engine's part: builds in code the objects of the game's three scenes that the scripts read,
// with the values and references that the editor would set (Unity's scene files are not written).
using System;
using System.IO;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Program calls this before its first Engine.LoadScene, so all three names are registered
	/// before any scene is built; each builder runs only when its name is loaded.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("myCoach_intro", BuildIntro);
		Engine.RegisterScene("myCoach_playScene", BuildPlayScene);
		Engine.RegisterScene("EndingScene", BuildEndingScene);
	}

	/// <summary>
	/// The parent is set before SetActive, so a child made active under an inactive parent, like
	/// every label under the popups here, has activeSelf true but is not activeInHierarchy until
	/// the parent is activated; Program's Show skips it until then.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		// Only UIRoot and the Prefabs holder are made with no parent; every other object is placed
		// under one of them, directly or deeper.
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Text defaults to empty, so a label that a script fills at run time starts blank rather than
	/// carrying placeholder text.
	/// </summary>
	static UILabel Label(string name, GameObject parent, string text = "", bool active = true)
	{
		UILabel label = Obj(name, parent, active).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// spriteName defaults to empty, as on YoonsulBody2 and the ending marks, which get their
	/// sprite from a script.
	/// </summary>
	static UISprite Sprite(string name, GameObject parent, string spriteName = "", bool active = true)
	{
		UISprite sprite = Obj(name, parent, active).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>
	/// The object takes the component's type name, so Manager&lt;StatTracker&gt;(ui) makes an
	/// object named "StatTracker", and that name is the OBJECT a "send" command must give to reach
	/// it.
	/// </summary>
	static T Manager<T>(GameObject parent) where T : Component
	{
		return Obj(typeof(T).Name, parent).AddComponent<T>();
	}

	// Sound files are not shipped: each clip is a blank, named placeholder.
	static AudioClip Clip(string name) { return new AudioClip(name); }

	/// <summary>
	/// Reads the file from the Resources folder beside the program; File.ReadAllText throws if the
	/// file is missing, so the scene build stops at that point.
	/// </summary>
	static TextAsset Text(string file)
	{
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", file)));
	}

	/// <summary>
	/// The loading sprite starts inactive, and the intro's AudioSource sits on the IntroManager
	/// object itself.
	/// </summary>
	static void BuildIntro()
	{
		GameObject ui = Obj("UIRoot");
		Obj("Camera", ui).AddComponent<Camera>();
		IntroManager intro = Manager<IntroManager>(ui);
		intro.RaldavoCI = Sprite("Logo", ui, "logo");
		intro.GoToPlaySceneBt = Sprite("StartButton", ui, "start").gameObject;
		intro.LoadingAni = Sprite("Loading", ui, "loading", false);
		intro.IntroButtonClick = Clip("IntroButtonClick");
		intro.IntroSwimSound = Clip("IntroSwimSound");
		intro.IntroSceneSound = intro.gameObject.AddComponent<AudioSource>();
	}

	static void BuildPlayScene()
	{
		GameObject ui = Obj("UIRoot");
		GameObject cam = Obj("Camera", ui);
		cam.AddComponent<Camera>();
		// StatTracker wakes first (script execution order): the others read what it seeds.
		StatTracker stats = Manager<StatTracker>(ui);
		// Templates sit under this inactive root, so they are never activeInHierarchy and stay out
		// of Show and GameObject.Find; the templates themselves are created active, so a copy made
		// by NGUITools.AddChild under an active parent shows up.
		GameObject prefabs = Obj("Prefabs", null, false);

		// The girl and the top bar.
		GameObject character = Obj("Character", cam);
		// These three sprites are single shared instances handed to CharacterManager, LevelSystem,
		// SpeechSystem and DialogueSystem below, so a sprite change made through any one of them
		// is seen by all; the second body starts blank and inactive.
		UISprite face = Sprite("YoonsulFace", character, "ysnormal");
		UISprite body = Sprite("YoonsulBody", character, "cnormal");
		UISprite body2 = Sprite("YoonsulBody2", character, "", false);
		CharacterManager characterManager = Manager<CharacterManager>(ui);
		characterManager.FaceSprite = face;
		characterManager.BodySprite = body;
		characterManager.BodySprite2 = body2;

		// TopUI holds the counters filled by StatTracker and LevelSystem, and EndingManager
		// receives the same object as its TopUI.
		GameObject top = Obj("TopUI", cam);
		stats.EnergyCountLabel = Label("EnergyCount", top);
		stats.TrustCountLabel = Label("TrustCount", top);
		stats.MatchAvailableNum = Label("MatchAvailable", top);
		stats.MpScoreLabel = Label("RubyCount", top);
		stats.LovePointLabel = Label("LovePoint", top);

		LevelSystem level = Manager<LevelSystem>(ui);
		level.UserLevelLabel = Label("UserLevel", top);
		level.NowLevelScoreLabel = Label("NowLevelScore", top);
		level.MaxLevelScoreLabel = Label("MaxLevelScore", top);
		level.LevelScoreBarSlider = Obj("LevelScoreBar", top).AddComponent<UISlider>();
		level.LilyRankingLabel = Label("Ranking", top);
		level.YoonsulFaceSprite = face;

		// Game buttons; the scripts that answer them sit on the manager objects.
		EndingManager ending = Manager<EndingManager>(ui);
		ending.TopUI = top;
		ending.BT_Match = Sprite("BT_Match", cam, "bt_match").gameObject;
		ending.BT_Collection = Sprite("BT_Collection", cam, "bt_collection").gameObject;
		ending.BT_Upgrade = Sprite("BT_Upgrade", cam, "bt_upgrade").gameObject;
		ending.BT_Shop = Sprite("BT_Shop", cam, "bt_shop").gameObject;
		ending.BT_mp = Sprite("BT_mp", cam, "bt_mp").gameObject;
		ending.FireEndingPopup = Obj("FireEndingPopup", cam, false);
		Label("FireEndingText", ending.FireEndingPopup, "Fired! The coach lost her trust.");

		// The AdsManager object is made a child of the BT_mp button, and its two labels, held by
		// StatTracker, sit under it in turn.
		AdsManager ads = Manager<AdsManager>(ending.BT_mp);
		stats.AdsAvailableText = Label("AdsAvailableText", ads.gameObject, "Watch an ad for rubies");
		stats.AdsRechargeTime = Label("AdsRechargeTime", ads.gameObject, "15:00");
		ads.RewardMessagePopup = Obj("RewardMessagePopup", cam, false);
		Label("RewardText", ads.RewardMessagePopup, "You got rubies!");
		Manager<AdmobManager>(ui);

		// One message popup and one text label are shared by MatchEvent, LevelSystem and both
		// UpgradeEnergy items.
		GameObject message = Obj("MessagePopup", cam, false);
		UILabel messageText = Label("MessageText", message);

		SoundManager sound = Manager<SoundManager>(ui);
		// The background AudioSource sits on the SoundManager object; while it plays, Show prints
		// its clip name as the music.
		sound.PlaySceneSound = sound.gameObject.AddComponent<AudioSource>();
		sound.EnergyGetSound = Clip("EnergyGet");
		sound.ButtonClickSound = Clip("ButtonClick");
		sound.ClothChangeSound = Clip("ClothChange");
		sound.BGM_BasicRoute = Clip("BGM_BasicRoute");
		sound.BGM_HappyRoute = Clip("BGM_HappyRoute");
		sound.BGM_HappyEnding = Clip("BGM_HappyEnding");
		sound.BGM_SuaRoute = Clip("BGM_SuaRoute");
		sound.BGM_SuaEnding = Clip("BGM_SuaEnding");
		sound.BGM_JinsangRoute = Clip("BGM_JinsangRoute");
		sound.BGM_JinsangEnding = Clip("BGM_JinsangEnding");
		sound.BGM_FireEnding = Clip("BGM_FireEnding");
		sound.BGM_Swimming = Clip("BGM_Swimming");
		sound.MatchWinSound = Clip("MatchWin");
		sound.MatchDefeatSound = Clip("MatchDefeat");
		sound.BGM_MassageQuest = Clip("BGM_MassageQuest");
		sound.MassageEndSound = Clip("MassageEnd");
		sound.MassageTouchSound = Clip("MassageTouch");

		// Speech bubbles and talks.
		SpeechSystem speech = Manager<SpeechSystem>(ui);
		speech.SpeechBubble = Obj("SpeechBubble", cam, false);
		speech.CharacterMent = Label("CharacterMent", speech.SpeechBubble);
		speech.YoonsulFace = face;
		speech.jsonData = Text("Speech.json");

		TalkSystem talk = Manager<TalkSystem>(ui);
		talk.TalkUI = Obj("TalkUI", cam, false);
		talk.ChaMent = Label("ChaMent", talk.TalkUI);
		talk.ButtonUI = Obj("TalkButtons", talk.TalkUI, false);
		talk.TalkData = Text("Talk.json");
		// Both fields point to the same TextAsset read from Talk.json.
		talk.jsonData = talk.TalkData;
		UILabel[] answers = new UILabel[3];
		// i runs from 1 to 3 while the array index is i - 1, so TalkAnswer2 gets ButtonNumber 2
		// and its label TalkMent2 lands in answers[1], which becomes Ment2.
		for (int i = 1; i <= 3; i++)
		{
			GameObject answer = Obj("TalkAnswer" + i, talk.ButtonUI);
			answer.AddComponent<TalkEvent>().ButtonNumber = i;
			answers[i - 1] = Label("TalkMent" + i, answer);
		}
		talk.Ment1 = answers[0];
		talk.Ment2 = answers[1];
		talk.Ment3 = answers[2];
		Manager<CollectionSystem>(ui);
		Manager<ShopTest>(ui);

		// Story dialogue.
		Manager<RouteManager>(ui);
		DialogueSystem dialogue = Manager<DialogueSystem>(ui);
		dialogue.DialogueUI = Obj("DialogueUI", cam, false);
		GameObject dui = dialogue.DialogueUI;
		dialogue.DialogueBgTrans = Sprite("DialogueBg", dui, "dialogue_bg");
		// Called after DialogueUI exists, because every widget it makes is parented under that
		// object.
		DialogueWidgets(dialogue, dui);
		dialogue.YoonsulHead = face;
		dialogue.YoonsulBody = body;
		dialogue.YoonsulBody2 = body2;
		// The angry bubble is the same object as the speech system's bubble, not a copy.
		dialogue.AngrySpeechBubble = speech.SpeechBubble;
		dialogue.EndingSceneCheck = "PlayScene";
		dialogue.GoToIntroBt = Sprite("GoToIntroBt", cam, "go_intro", false).gameObject;

		// Energy orbs and the tap quest.
		EnergySystem energy = Manager<EnergySystem>(ui);
		// The two corners span x from -250 to 250 and y from -300 to 200, each Min component below
		// its Max.
		energy.EnergyPosMin = new Vector3(-250, -300, 0);
		energy.EnergyPosMax = new Vector3(250, 200, 0);
		energy.MassageCountUi = Obj("MassageCountUi", cam);
		energy.NowMassageCount = Label("NowMassageCount", energy.MassageCountUi, "0");
		energy.MaxMassageCount = Label("MaxMassageCount", energy.MassageCountUi);
		GameObject orbEffect = Sprite("EnergyEffect", prefabs, "energy_effect").gameObject;
		energy.EnergyPrefabs = new GameObject[3];
		// Each orb is a root holding a child with TweenAlpha, a sprite and the EnergyObject, and
		// EnergyPrefabs keeps the root; for i = 2 the orb is EnergyOrb3 with sprite energy3,
		// GetEnergyPoint 30 and GetLevelScore 6. All three share one effect template.
		for (int i = 0; i < 3; i++)
		{
			GameObject root = Obj("EnergyOrb" + (i + 1), prefabs);
			GameObject orbObject = Obj("Orb" + (i + 1), root);
			orbObject.AddComponent<TweenAlpha>();
			orbObject.AddComponent<UISprite>().spriteName = "energy" + (i + 1);
			EnergyObject orb = orbObject.AddComponent<EnergyObject>();
			orb.EnergyTitle = "Energy " + (i + 1);
			orb.GetEnergyPoint = 10 * (i + 1);
			orb.GetLevelScore = 2 * (i + 1);
			orb.CoachTrust = 1;
			orb.EnergyEffect = orbEffect;
			energy.EnergyPrefabs[i] = root;
		}

		// The massage object starts inactive, and its MassgaeSystem, labels and popups all hang
		// under it, so they show only once it is activated.
		energy.MassageEventObjct = Obj("MassageEvent", cam, false);
		MassgaeSystem massage = energy.MassageEventObjct.AddComponent<MassgaeSystem>();
		massage.TimeRLabel = Label("TimeRemaining", massage.gameObject);
		massage.TouchRLabel = Label("TouchRemaining", massage.gameObject);
		massage.YoonsulMassageFace = Sprite("MassageFace", massage.gameObject, "ysaang");
		massage.ReadyPopUp = Obj("MassageReadyPopup", massage.gameObject, false);
		massage.ReadyBG = Sprite("ReadyBG", massage.ReadyPopUp, "ready");
		massage.StartBG = Sprite("StartBG", massage.ReadyPopUp, "start");
		massage.ClearPopUp = Obj("MassageClearPopup", massage.gameObject, false);
		massage.FailPopUp = Obj("MassageFailPopup", massage.gameObject, false);
		Label("ClearText", massage.ClearPopUp, "Quest clear! +50 energy");
		Label("FailText", massage.FailPopUp, "Quest failed.");
		// The touch-effect template carries MassageEffectDestroy and lives under the inactive
		// Prefabs root.
		GameObject touchEffect = Sprite("MassageTouchEffect", prefabs, "touch_effect").gameObject;
		touchEffect.AddComponent<MassageEffectDestroy>();
		massage.MassageTouchEffect = touchEffect;

		// Rivals and matches: four of each, in the same order everywhere.
		MatchEvent match = Manager<MatchEvent>(ui);
		match.MessagePopupWindow = message;
		match.MessageText = messageText;
		match.MatchPopupWindow = Obj("MatchPopup", cam, false);
		MatchPopup matchPopup = match.MatchPopupWindow.AddComponent<MatchPopup>();
		matchPopup.SwimAnimation = Obj("SwimAnimation", match.MatchPopupWindow, false);
		// The swim sprite is created under SwimAnimation and assigned to the Swimming component on
		// that same object.
		matchPopup.SwimAnimation.AddComponent<Swimming>().SwimSprite1 = Sprite("SwimSprite", matchPopup.SwimAnimation, "swim");
		RivalResultManager results = Manager<RivalResultManager>(ui);
		match.MatchRivalsPrefabs = new GameObject[4];
		matchPopup.RivalReadyPrefabs = new GameObject[4];
		results.MatchResultWinPrefabs = new GameObject[4];
		results.MatchResultDefeatPrefabs = new GameObject[4];
		string[] rivalNames = { "Rura", "Roy", "Sua", "Rera" };
		// The four arrays share one index per rival, so entry i of each refers to the same rival;
		// for i = 2, n is 3, giving "Sua", MatchNeedsEnergy 60 and PlusLevelScore 15.
		for (int i = 0; i < 4; i++)
		{
			int n = i + 1;
			RivalMenuCon rival = Obj("Rival" + n, prefabs).AddComponent<RivalMenuCon>();
			rival.PfRivalName = rivalNames[i];
			rival.MatchNeedsEnergy = 20 * n;
			rival.RivalNameLabel = Label("RivalName", rival.gameObject);
			rival.MatchNeedsEnergyLavel = Label("RivalEnergy", rival.gameObject);
			match.MatchRivalsPrefabs[i] = rival.gameObject;

			RivalMatchReady ready = Obj("RivalReady" + n, prefabs).AddComponent<RivalMatchReady>();
			ready.PopupTitle = "Match with " + rivalNames[i];
			ready.PopTitleLabel = Label("ReadyTitle", ready.gameObject);
			ready.EnergyPopupLavel = Label("ReadyEnergy", ready.gameObject);
			// Every rival gets the same two reaction values.
			ready.NPC_reaction = new float[] { 0.6f, 0.4f };
			matchPopup.RivalReadyPrefabs[i] = ready.gameObject;

			RivalMatchWin win = Obj("RivalWin" + n, prefabs).AddComponent<RivalMatchWin>();
			win.PlusLevelScore = 5 * n;
			win.CoachTrust = 5;
			win.AddLevelPoint = Label("WinLevelPoint", win.gameObject);
			win.AddCoachPoint = Label("WinCoachPoint", win.gameObject);
			results.MatchResultWinPrefabs[i] = win.gameObject;

			// The defeat template carries a RivalMatchWin with CoachTrust -10 and no
			// PlusLevelScore set here, alongside a RivalMatchDefeat whose Trust is also -10.
			GameObject defeatPopup = Obj("RivalDefeat" + n, prefabs);
			RivalMatchWin defeat = defeatPopup.AddComponent<RivalMatchWin>();
			defeat.CoachTrust = -10;
			defeat.AddLevelPoint = Label("DefeatLevelPoint", defeatPopup);
			defeat.AddCoachPoint = Label("DefeatCoachPoint", defeatPopup);
			defeatPopup.AddComponent<RivalMatchDefeat>().Trust = -10;
			results.MatchResultDefeatPrefabs[i] = defeatPopup;
		}
		Manager<UpgradeMatch>(ui);

		EffectSystem effects = Manager<EffectSystem>(ui);
		effects.ClothEffect = Sprite("ClothEffect", prefabs, "cloth_effect").gameObject;
		effects.MatchWinEffect = Sprite("MatchWinEffect", prefabs, "win_effect").gameObject;
		effects.MatchDefeatEffect = Sprite("MatchDefeatEffect", prefabs, "defeat_effect").gameObject;

		// One purchase popup serves the level-up, outfit and energy purchases.
		PurchasePopup purchase = Obj("PurchasePopup", cam, false).AddComponent<PurchasePopup>();
		GameObject pp = purchase.gameObject;
		purchase.PurchasePopupSelf = pp;
		purchase.PurchaseMent = Label("PurchaseMent", pp, "Would you like to buy your chosen item?");
		purchase.LevelUpMent = Label("LevelUpMent", pp, "Level up now with rubies?", false);
		purchase.PointTypeLabel = Label("PointType", pp);
		purchase.PointForPurchaseLabel = Label("PointForPurchase", pp);
		purchase.EndingText = Label("EndingText", pp, "?");
		purchase.PurchaseBt = Sprite("PurchaseBt", pp, "bt_buy");
		purchase.PurchaseCancelBt = Sprite("PurchaseCancelBt", pp, "bt_cancel");
		purchase.ConfirmBt = Sprite("ConfirmBt", pp, "bt_ok", false);
		level.PurchasePopupLevel = pp;
		level.MessagePopupPurchase = message;

		// The collection: outfits and endings.
		ClothManager cloth = Manager<ClothManager>(ui);
		cloth.CollectionPopupWindow = Obj("CollectionPopup", cam, false);
		cloth.CollectionTypeList = Obj("CollectionTypeList", cloth.CollectionPopupWindow, false);
		Obj("CollectCloth", cloth.CollectionTypeList).AddComponent<CollectType>().CollectionTypeName = "Cloth";
		Obj("CollectEnding", cloth.CollectionTypeList).AddComponent<CollectType>().CollectionTypeName = "Ending";
		cloth.CollectionList = Obj("CollectionList", cloth.CollectionPopupWindow, false);
		cloth.EndingClearList = Obj("EndingClearList", cloth.CollectionPopupWindow, false);
		// The ending marks are created under EndingClearList with no sprite name and handed to
		// EndingManager.
		ending.Sprite_HappyEnding = Sprite("HappyEndingMark", cloth.EndingClearList);
		ending.Sprite_SuaEnding = Sprite("SuaEndingMark", cloth.EndingClearList);
		ending.Sprite_JinsangEnding = Sprite("JinsangEndingMark", cloth.EndingClearList);
		ending.Sprite_FireEnding = Sprite("FireEndingMark", cloth.EndingClearList);

		ClothChangePopup change = Obj("ClothChangePopup", cam, false).AddComponent<ClothChangePopup>();
		change.ClothChangePopupSelf = change.gameObject;
		Label("ClothChangeText", change.gameObject, "Change into this outfit?");
		// outfits and outfitPrices are read by the same index, so a new outfit needs a price at
		// the matching position or the loop throws IndexOutOfRangeException; the purchase arrays
		// are sized from outfits and filled at that index too.
		string[] outfits = { "cnormal", "conepiece", "cswimsuit", "cbikini", "csailor", "cwitch", "clingerie" };
		int[] outfitPrices = { 0, 50, 50, 100, 100, 150, 500 };
		purchase.ClothNeedPointMark = new UISprite[outfits.Length];
		purchase.ClothCompeletePurchaseText = new UILabel[outfits.Length];
		for (int i = 0; i < outfits.Length; i++)
		{
			ClothChanger changer = Obj("Cloth_" + outfits[i], cloth.CollectionList).AddComponent<ClothChanger>();
			// The first three outfits (cnormal, conepiece, cswimsuit) use clothAtlas1 and the
			// other four use clothAtlas2; clingerie, at index 6, costs 500.
			changer.BodySpriteAtlasName = i < 3 ? "clothAtlas1" : "clothAtlas2";
			changer.BodySpriteName = outfits[i];
			changer.TypeOfNeedPoint = "cRuby";
			changer.NeedPointForCloth = outfitPrices[i];
			changer.ClothNumbering = i;
			changer.NeedPointForClothGroup = Sprite("ClothPrice", changer.gameObject, "ruby");
			changer.NeedPointForClothLabel = Label("ClothPriceText", changer.NeedPointForClothGroup.gameObject);
			changer.CompletePurchaseClothLabel = Label("ClothPurchased", changer.gameObject, "Purchased", false);
			changer.PurchasePopupCloth = pp;
			changer.ClothChangePopupObj = change.gameObject;
			purchase.ClothNeedPointMark[i] = changer.NeedPointForClothGroup;
			purchase.ClothCompeletePurchaseText[i] = changer.CompletePurchaseClothLabel;
		}

		// The viewport camera shows the outfit list between its two corners.
		GameObject viewport = Obj("ViewportCamera", ui);
		viewport.AddComponent<Camera>();
		UIViewport view = viewport.AddComponent<UIViewport>();
		// Both corners are children of CollectionList, one unit apart on each axis around its
		// origin.
		view.topLeft = Obj("ViewportTopLeft", cloth.CollectionList).transform;
		view.topLeft.localPosition = new Vector3(-0.5f, 0.5f, 0);
		view.bottomRight = Obj("ViewportBottomRight", cloth.CollectionList).transform;
		view.bottomRight.localPosition = new Vector3(0.5f, -0.5f, 0);

		// Upgrades: two energy types for sale, then the match list.
		UpgradeSystem upgrade = Manager<UpgradeSystem>(ui);
		upgrade.UpgradePopupWindow = Obj("UpgradePopup", cam, false);
		upgrade.UpgradeTypeList = Obj("UpgradeTypeList", upgrade.UpgradePopupWindow, false);
		Obj("UpgradeTypeEnergy", upgrade.UpgradeTypeList).AddComponent<UpgradeType>().UpgradeTypeName = "Energy";
		Obj("UpgradeTypeMatch", upgrade.UpgradeTypeList).AddComponent<UpgradeType>().UpgradeTypeName = "Match";
		Obj("UpgradeTypeBodyTouch", upgrade.UpgradeTypeList).AddComponent<UpgradeType>().UpgradeTypeName = "BodyTouch";
		upgrade.UpgradeListEnergy = Obj("UpgradeListEnergy", upgrade.UpgradePopupWindow, false);
		upgrade.UPgradeListMatch = Obj("UpgradeListMatch", upgrade.UpgradePopupWindow, false);
		Label("UpgradeMatchText", upgrade.UPgradeListMatch, "New rivals unlock as you level up.");
		purchase.NeedPointMark = new UISprite[2];
		purchase.CompeletePurchaseText = new UILabel[2];
		// type is 2 or 3 and type - 2 gives the purchase array index 0 or 1; type 2 costs 100
		// "Energy" with an energy icon, type 3 costs 200 "Ruby" with a ruby icon.
		for (int type = 2; type <= 3; type++)
		{
			UpgradeEnergy item = Obj("UpgradeEnergy" + type, upgrade.UpgradeListEnergy).AddComponent<UpgradeEnergy>();
			item.UnlockEnergyType = type;
			item.PurchasePointType = type == 2 ? "Energy" : "Ruby";
			item.NeedMP = type == 2 ? 100 : 200;
			item.NeedMPIcon = Sprite("NeedMPIcon", item.gameObject, type == 2 ? "energy" : "ruby");
			item.NeedMPText = Label("NeedMP", item.NeedMPIcon.gameObject);
			item.CompleteText = Label("UpgradePurchased", item.gameObject, "Purchased", false);
			item.MessagePopupPurchase = message;
			item.PurchaseFailMent = messageText;
			item.PurchasePopupReady = pp;
			purchase.NeedPointMark[type - 2] = item.NeedMPIcon;
			purchase.CompeletePurchaseText[type - 2] = item.CompleteText;
		}

		Manager<MPSystem>(ui);
		IapManager iap = Manager<IapManager>(ui);
		iap.ShopPopupUi = Obj("ShopPopup", cam, false);
		Label("ShopText", iap.ShopPopupUi, "Ruby 100 / 300 / 1000");

		GameController game = Manager<GameController>(ui);
		game.TutorialBt = Sprite("TutorialButton", cam, "bt_tutorial");
		game.TutorialCon = Obj("Tutorial", cam, false);
		Label("TutorialText", game.TutorialCon, "Tap the energy orbs twice to train her.");
		game.ExitCheckPopup = Obj("ExitCheckPopup", cam, false);
		Label("ExitCheckText", game.ExitCheckPopup, "Quit the game?");
	}

	/// <summary>
	/// The ending scene's dialogue system owns its own character sprites, and CharacterManager
	/// receives those same three instances.
	/// </summary>
	static void BuildEndingScene()
	{
		GameObject ui = Obj("UIRoot");
		GameObject cam = Obj("Camera", ui);
		cam.AddComponent<Camera>();
		EndingDialogueSystem dialogue = Manager<EndingDialogueSystem>(ui);
		dialogue._Dialog = DialoguerDialogues.LoveCostume;
		GameObject character = Obj("Character", cam);
		dialogue.YoonsulHead = Sprite("YoonsulFace", character, "ysnormal");
		dialogue.YoonsulBody = Sprite("YoonsulBody", character, "cnormal");
		dialogue.YoonsulBody2 = Sprite("YoonsulBody2", character, "", false);
		CharacterManager characterManager = Manager<CharacterManager>(ui);
		characterManager.FaceSprite = dialogue.YoonsulHead;
		characterManager.BodySprite = dialogue.YoonsulBody;
		characterManager.BodySprite2 = dialogue.YoonsulBody2;

		// DialogueUI is assigned before DialogueWidgets runs, because the widgets are parented
		// under it.
		dialogue.DialogueUI = Obj("DialogueUI", cam, false);
		DialogueWidgets(dialogue, dialogue.DialogueUI);
	}

	// The dialogue widgets that DialogueSystem and EndingDialogueSystem hold under the same names.
	static void DialogueWidgets(MonoBehaviour system, GameObject dui)
	{
		// Fields are found by name through reflection on the system's runtime type, so both
		// dialogue classes must declare public instance fields with exactly these names and
		// compatible types; a missing name makes GetField return null and the SetValue call throw.
		Action<string, object> set = (field, value) => system.GetType().GetField(field).SetValue(system, value);
		// The girl bubble starts shown and the coach bubble hidden; each text label is parented
		// under its bubble, so hiding a bubble hides its text with it.
		UISprite girlBubble = Sprite("GirlBubble", dui, "girl_bubble");
		UISprite coachBubble = Sprite("CoachBubble", dui, "coach_bubble", false);
		set("GirlBubble", girlBubble);
		set("CoachBubble", coachBubble);
		set("GirlMent", Label("GirlMent", girlBubble.gameObject));
		set("CoachMent", Label("CoachMent", coachBubble.gameObject));
		set("CoachHead", Sprite("CoachHead", dui, "coach_normal"));
		set("DialoguePlay", Sprite("DialoguePlay", dui, "next"));
		set("RivalRura", Sprite("RivalRura", dui, "rura", false));
		set("RivalRoy", Sprite("RivalRoy", dui, "roy", false));
		set("CoachMentSprite", Sprite("CoachMentSprite", dui, "coach_alone", false));
		// Each answer button starts hidden and carries its own label, filling fields AnswerBt1 to
		// AnswerBt3 and Answer1 to Answer3.
		for (int i = 1; i <= 3; i++)
		{
			UISprite answer = Sprite("AnswerBt" + i, dui, "answer", false);
			set("AnswerBt" + i, answer);
			set("Answer" + i, Label("Answer" + i, answer.gameObject));
		}
	}
}
