/*
 * Drives the play scene through its main loop and checks what the player sees: orb bursts and
 * their payout, the tap quest that a full orb count starts, won and lost matches with their costs
 * and rewards, recharge timers for match attempts and ads, the fire ending, route music, and a few
 * timed effects. Each test loads the scene first and then moves scene time only through Wait and
 * Engine.Frame, so every timing assertion counts from the most recent Load. The static helpers at
 * the top set prefs or fields before a flow starts.
 */
using System;
using System.Linq;
using System.Threading;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class PlayLoopTests : GameTest
{
	// The label of the live copy (the prefab's sits hidden).
	static string Live(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	// Two presses on the first live orb, then the 0.7 s it lasts.
	static void TakeOrb()
	{
		// The first press on an orb pays nothing and the second collects it, so a full take is
		// always two sends.
		Send("Orb1", "OnPress");
		Send("Orb1", "OnPress");
		Wait(0.7f);
	}

	/// <summary>
	/// Match attempts are stored in the pref "MatchAvailables"; tests set it so an open popup gets
	/// past the attempt check.
	/// </summary>
	static void Attempts(int n) { StatTracker.StatInstance.SetPref("MatchAvailables", n); }

	// Win 1 forces a win, 0 a defeat.
	static void OpenMatch(int energy, float win)
	{
		StatTracker.StatInstance.SetPref("EnergyPoints", energy);
		// The two weights are win and defeat, so win = 1 gives { 1, 0 } and win = 0 gives { 0, 1
		// }, which leaves the result decided instead of random.
		Any("RivalReady1").GetComponent<RivalMatchReady>().NPC_reaction = new float[] { win, 1 - win };
		Send("MatchEvent", "MatchPopupOpen");
	}

	static void StartQuest()
	{
		Engine.Frame();
		// One below the setting means the next collected orb reaches the activation count, so the
		// two presses below open the quest.
		EnergySystem.ESInstance.MassageActivationNum = EnergySystem.ESInstance.MassageSettingNum - 1;
		Send("Orb1", "OnPress");
		Send("Orb1", "OnPress");
	}

	/// <summary>
	/// Every one of these names is expected hidden while a quest runs and shown again after it
	/// ends.
	/// </summary>
	static readonly string[] GameUI = { "BT_Match", "BT_Collection", "BT_Upgrade", "BT_Shop", "BT_mp", "TutorialButton", "MassageCountUi" };

	static int OneShots(string clip) { return SoundManager.SMInstance.PlaySceneSound.oneShots.Count(c => c.name == clip); }

	[Fact]
	public void OrbsComeInBurstsAndOnlyTheSecondPressPays()
	{
		Load("myCoach_playScene");
		// Load has already advanced one step, so backing it off gives the scene's start time, and
		// the later absolute waits stay exact.
		double start = Engine.time - Engine.Step;
		// Expected counts trace the burst: 1 orb at load, 2 after 0.7 s, 5 by 2.8 s, then still 5
		// at 6.05 s.
		Assert.Equal(1, Count("Orb1"));
		Wait(0.7f);
		Assert.Equal(2, Count("Orb1"));
		Wait(2.1f);
		Assert.Equal(5, Count("Orb1"));
		// Waiting to start + 6.05 rather than a fixed amount keeps the check just after the 6 s
		// mark whatever time the earlier waits used up.
		Wait((float)(start + 6.05 - Engine.time));
		Assert.Equal(5, Count("Orb1"));

		Send("Orb1", "OnPress");
		Assert.Equal("0", Text("EnergyCount"));
		Send("Orb1", "OnPress");
		// One collected orb pays 10 energy, adds 1 trust to the starting 50 and 2 level score, and
		// the energy is also written to the saved prefs.
		Assert.Equal("10", Text("EnergyCount"));
		Assert.Equal("51", Text("TrustCount"));
		Assert.Equal("2", Text("NowLevelScore"));
		Assert.Equal(10, ObscuredPrefs.GetInt("EnergyPoints"));
		Assert.Equal("1", Text("NowMassageCount"));
		Assert.Equal(1, SpeechSystem.SpeechInstance.RandomMentCount);
		Assert.Equal(1, OneShots("EnergyGet"));
		// A third press is the first press on the next orb, so energy stays at 10; 0.6 s later one
		// of the five orbs is gone, leaving 4.
		Send("Orb1", "OnPress");
		Assert.Equal("10", Text("EnergyCount"));
		Wait(0.6f);
		Assert.Equal(4, Count("Orb1"));

		// Down to one live orb: the next tick brings a burst, unless a dialogue runs.
		TakeOrb();
		TakeOrb();
		TakeOrb();
		// Three more takes add 30 to the 10 already held and leave one of the four orbs.
		Assert.Equal("40", Text("EnergyCount"));
		Assert.Equal(1, Count("Orb1"));
		// With the dialogue flag set, the single remaining orb is cleared on the next frame and no
		// burst arrives at the 12 s tick.
		EnergySystem.ESInstance.DialogueCheckES = true;
		Engine.Frame();
		Assert.Equal(0, Count("Orb1"));
		Wait((float)(start + 12.05 - Engine.time));
		Assert.Equal(0, Count("Orb1"));
		EnergySystem.ESInstance.DialogueCheckES = false;
		// Once the flag drops, a burst brings one orb within 6 s.
		Wait(6);
		Assert.Equal(1, Count("Orb1"));
	}

	[Fact]
	public void EnoughTapsClearTheMassageQuestThenTheGameComesBack()
	{
		Load("myCoach_playScene");
		StartQuest();
		// Checks every GameUI name, each of which must be hidden while the quest runs.
		Assert.DoesNotContain(GameUI, Shown);
		Assert.Equal("BGM_MassageQuest", Music());
		Assert.True(Shown("MassageReadyPopup"));
		Assert.Equal(0, Count("RivalName"));
		Assert.Contains("Interstitial loaded", Log);
		int taps = int.Parse(Text("TouchRemaining"));
		// A tap while the ready popup is up leaves the remaining count unchanged.
		Send("MassageEvent", "MassageTouchCount");
		Assert.Equal(taps.ToString(), Text("TouchRemaining"));

		// After 3 s the ready popup is gone and taps count down, each one spawning a touch effect
		// that is gone within 1 s.
		Wait(3);
		Assert.False(Shown("MassageReadyPopup"));
		Send("MassageEvent", "MassageTouchCount");
		Assert.Equal((taps - 1).ToString(), Text("TouchRemaining"));
		Assert.Equal(1, Count("MassageTouchEffect"));
		Wait(1);
		Assert.Equal(0, Count("MassageTouchEffect"));
		// One tap is already counted, so taps - 1 more bring the remaining count to zero and clear
		// the quest.
		for (int i = 1; i < taps; i++) Send("MassageEvent", "MassageTouchCount");
		Assert.True(Shown("MassageClearPopup"));
		// 60 is the orb's 10 plus 50 from clearing the quest; music stops while the clear popup is
		// up.
		Assert.Equal("60", Text("EnergyCount"));
		Assert.Null(Music());

		// A tap while the clear popup shows ends nothing more.
		Send("MassageEvent", "MassageTouchCount");
		// Two seconds after the clear, the game UI, the route music and a zeroed quest count are
		// back; a rival appears 2 s later.
		Wait(2);
		Assert.All(GameUI, button => Assert.True(Shown(button), button));
		Assert.Equal("0", Text("NowMassageCount"));
		Assert.Equal("BGM_BasicRoute", Music());
		Wait(2);
		Assert.Equal(1, Count("RivalName"));
		// Exactly one interstitial line, so the extra tap did not end the quest a second time.
		Assert.Single(Log.Split('\n'), line => line.StartsWith("Interstitial shown"));
	}

	[Fact]
	public void TooFewTapsFailTheQuestWhenTheTenSecondsRunOut()
	{
		Load("myCoach_playScene");
		StartQuest();
		Wait(3);
		// Five taps fall short of the quest's required count.
		for (int i = 0; i < 5; i++) Send("MassageEvent", "MassageTouchCount");
		// Remaining time still reads 1 at this point and the fail popup appears 0.1 s later.
		Wait(9.6f);
		Assert.Equal("1", Text("TimeRemaining"));
		Assert.False(Shown("MassageFailPopup"));
		Wait(0.1f);
		Assert.True(Shown("MassageFailPopup"));
		// A failed quest pays nothing, so energy stays at the orb's 10.
		Assert.Equal("10", Text("EnergyCount"));
		Wait(2);
		Assert.Equal(1, Count("RivalName"));
		Assert.Contains("Interstitial shown", Log);

		// The next quest's ready popup shows its sprite again for 2 s.
		Wait(6);
		// A second quest after a failure must show the ready sprite for its full 2 s again, so it
		// is still up at 1.9 s.
		StartQuest();
		Wait(1.9f);
		Assert.True(Shown("ReadyBG"));
	}

	[Fact]
	public void BannerShowsAtTheBottomAtStart()
	{
		Load("myCoach_playScene");
		Assert.Contains("Banner loaded", Log);
		// Only the log is checked; the banner's size and position come from the ad log line.
		Assert.Contains("Banner shown: 360x50 at Bottom", Log);
	}

	[Fact]
	public void AWonMatchPaysThenRewardsAndBringsTheNextRival()
	{
		Load("myCoach_playScene");
		// Live reads the visible label, since a hidden prefab copy carries the same name.
		Assert.Equal("Rura", Live("RivalName"));
		OpenMatch(100, 1);
		Assert.Equal("Match with Rura", Live("ReadyTitle"));
		Send("RivalReady1", "MatchPlay");
		Assert.Equal("BGM_Swimming", Music());
		// At 1.9 s into the swim the cost is not yet taken; by 1.95 s the animation ends, 20
		// energy is charged and the one attempt is spent.
		Wait(1.9f);
		Assert.Equal("100", Text("EnergyCount"));
		Wait(0.05f);
		Assert.False(Shown("SwimAnimation"));
		Assert.Equal("80", Text("EnergyCount"));
		Assert.Equal("0", Text("MatchAvailable"));
		Assert.True(Shown("RivalWin1"));
		Assert.True(Shown("MatchWinEffect"));
		// A result records the match time, which the attempt recharge later counts from.
		Assert.NotEqual("", ObscuredPrefs.GetString("lastMatchTime"));
		Wait(1);
		Assert.False(Shown("MatchWinEffect"));

		Send("RivalWin1", "ReturnReward");
		// A win's reward sets level score to 5 and adds 5 trust to the starting 50, closes the
		// popup and leaves a single rival.
		Assert.Equal("5", Text("NowLevelScore"));
		Assert.Equal("55", Text("TrustCount"));
		Assert.False(Shown("MatchPopup"));
		Assert.Equal(1, Count("RivalName"));
	}

	[Fact]
	public void MatchMessagesDefeatClosingAndTheRivalsOnScreen()
	{
		Load("myCoach_playScene");
		// With no attempts left and a fresh match time, the popup shows the attempt message
		// instead of opening.
		Attempts(0);
		ObscuredPrefs.SetString("lastMatchTime", DateTime.Now.ToString());
		Send("MatchEvent", "MatchPopupOpen");
		Assert.Equal("The lack of opportunity to match.\nPlease wait until the charging.", Text("MessageText"));
		Send("MatchEvent", "MessagePopupClose");
		// One attempt but the first-launch energy of 0 gives the energy message, and the match
		// popup stays closed.
		Attempts(1);
		Send("MatchEvent", "MatchPopupOpen");
		Assert.Equal("The energy shortage.\nFor more charged energy.", Text("MessageText"));
		Assert.False(Shown("MatchPopup"));

		OpenMatch(100, 0);
		// Closing before playing spends no energy and adds no rival.
		Send("RivalReady1", "MatchPopupClose");
		Assert.False(Shown("MatchPopup"));
		Assert.Equal(1, Count("RivalName"));
		Assert.Equal("100", Text("EnergyCount"));

		// A second press in the same frame.
		Attempts(2);
		OpenMatch(100, 0);
		// The direct SendMessage and Send make two MatchPlay calls before any frame runs; only one
		// match is charged, 100 - 20 = 80 energy, and 2 - 1 = 1 attempt.
		GameObject.Find("RivalReady1").SendMessage("MatchPlay");
		Send("RivalReady1", "MatchPlay");
		Wait(2);
		Assert.Equal("80", Text("EnergyCount"));
		Assert.Equal("1", Text("MatchAvailable"));
		Assert.True(Shown("RivalDefeat1"));
		Assert.True(Shown("MatchDefeatEffect"));
		Wait(1);
		Assert.False(Shown("MatchDefeatEffect"));
		// Closing only brings a rival: the one on screen stays.
		Send("RivalDefeat1", "MatchResultPopupClose");
		Assert.Equal(2, Count("RivalName"));
		Send("RivalDefeat1", "DefeatReturnReward");
		// A defeat's reward takes 10 trust, 50 - 40, and sets level score to 0.
		Assert.Equal("40", Text("TrustCount"));
		Assert.Equal("0", Text("NowLevelScore"));
		Assert.False(Shown("MatchPopup"));

		// Setting the ending check removes every rival on the next frame.
		DialogueSystem.DSInstance.EndingSceneCheck = "EndingScene";
		Engine.Frame();
		Assert.Equal(0, Count("RivalName"));

		// With two rivals unlocked, each reload picks one of the two, and the ready title names
		// whichever is live.
		ObscuredPrefs.SetInt("RivalGetNums", 2);
		for (int i = 0; i < 8; i++)
		{
			Load("myCoach_playScene");
			string rival = Live("RivalName");
			Assert.Contains(rival, new[] { "Rura", "Roy" });
			Attempts(1);
			OpenMatch(100, 1);
			Assert.Equal("Match with " + rival, Live("ReadyTitle"));
		}
	}

	[Fact]
	public void ASpentAttemptAndTheAdComeBackAfterTheirWait()
	{
		Load("myCoach_playScene");
		ObscuredPrefs.SetInt("MatchAvailables", 0);
		// The attempt recharge ends somewhere between 25 and 35 s after the last match.
		ObscuredPrefs.SetString("lastMatchTime", DateTime.Now.AddSeconds(-25).ToString());
		Load("myCoach_playScene");
		Assert.Equal("0", Text("MatchAvailable"));
		ObscuredPrefs.SetString("lastMatchTime", DateTime.Now.AddSeconds(-35).ToString());
		Engine.Frame();
		Assert.Equal("1", Text("MatchAvailable"));

		while (DateTime.Now.Millisecond > 500) Thread.Sleep(10);
		ObscuredPrefs.SetInt("AdsAvailables", 0);
		ObscuredPrefs.SetString("lastAdsTime", DateTime.Now.AddSeconds(-125).ToString());
		Load("myCoach_playScene");
		// The ad recharge is 900 s, so 125 s after the last ad leaves 775 s, shown as 12:55.
		Assert.Equal("12:55", Text("AdsRechargeTime"));
		ObscuredPrefs.SetString("lastAdsTime", DateTime.Now.AddSeconds(-900).ToString());
		Engine.Frame();
		Assert.True(Shown("AdsAvailableText"));
		Assert.False(Shown("AdsRechargeTime"));
	}

	[Fact]
	public void ARewardedAdGivesRubiesOnceThenRecharges()
	{
		Load("myCoach_playScene");
		Send("AdsManager", "ShowRewardedAd");
		int rubies = int.Parse(Text("RubyCount"));
		// The start balance is 300, so the reward adds between 2 and 5 rubies.
		Assert.InRange(rubies, 302, 305);
		Assert.True(Shown("RewardMessagePopup"));
		Assert.False(Shown("AdsAvailableText"));
		// The recharge display starts at 15:00 or has just ticked to 14:59.
		Assert.Matches("^(15:00|14:59)$", Text("AdsRechargeTime"));

		Send("AdsManager", "ShowRewardedAd");
		// A second request while recharging gives nothing and shows no second ad.
		Assert.Equal(rubies.ToString(), Text("RubyCount"));
		Assert.Single(Log.Split('\n'), line => line.StartsWith("Ad shown"));
	}

	[Fact]
	public void TrustBelowZeroOpensTheFireEndingOnceAndItsButtonReplays()
	{
		Load("myCoach_playScene");
		// Trust 5 minus a defeat's 10 gives -5, which opens the fire ending.
		StatTracker.StatInstance.SetPref("TrustCounts", 5f);
		OpenMatch(100, 0);
		Send("RivalReady1", "MatchPlay");
		Wait(2);
		Send("RivalDefeat1", "DefeatReturnReward");
		Assert.Equal("-5", Text("TrustCount"));
		Assert.True(Shown("FireEndingPopup"));
		Assert.Null(Music());
		Assert.Equal(1, ObscuredPrefs.GetInt("FireEnding"));
		Wait(1);
		// The ending music plays as one shot about a second later, not as the looped BGM, which is
		// cleared.
		Assert.Equal(1, OneShots("BGM_FireEnding"));
		Assert.Equal(0, Count("Orb1"));

		Send("EndingManager", "GoToIntro");
		Assert.True(Shown("IntroManager"));
		// Returning to the intro from this ending resets trust to 50.
		Assert.Equal(50f, ObscuredPrefs.GetFloat("TrustCounts"));
	}

	[Fact]
	public void BgmChangerPlaysTheRouteMusicAndSavesItForTheNextLaunch()
	{
		Load("myCoach_playScene");
		SoundManager sound = SoundManager.SMInstance;
		foreach (string name in new[] { "BasicRoute", "HappyRoute", "HappyEnding", "SuaRoute", "SuaEnding", "JingsangRoute", "JingsangEnding" })
		{
			sound.BgmChanger(name);
			// Route names with "Jingsang" map to clips spelled "Jinsang", and the name passed in
			// is saved unchanged.
			Assert.Equal("BGM_" + name.Replace("Jingsang", "Jinsang"), Music());
			Assert.Equal(name, ObscuredPrefs.GetString("BGMName"));
		}
		// "JinsangRoute" plays the Jinsang ending clip, while the pref keeps the name as given.
		sound.BgmChanger("JinsangRoute");
		Assert.Equal("BGM_JinsangEnding", Music());
		Assert.Equal("JinsangRoute", ObscuredPrefs.GetString("BGMName"));

		sound.BgmChanger("SuaRoute");
		// Saving and then reassigning the path before the reload makes the next launch start from
		// the stored BGM name.
		ObscuredPrefs.Save();
		ObscuredPrefs.FilePath = ObscuredPrefs.FilePath;
		Load("myCoach_playScene");
		Assert.Equal("BGM_SuaRoute", Music());
	}

	[Fact]
	public void TheClothEffectHidesOneSecondAfterItShows()
	{
		Load("myCoach_playScene");
		Send("EffectSystem", "ClothEffectSpawn");
		Assert.True(Shown("ClothEffect"));
		// The effect is still up at 0.9 s and gone by 0.95 s.
		Wait(0.9f);
		Assert.True(Shown("ClothEffect"));
		Wait(0.05f);
		Assert.False(Shown("ClothEffect"));
	}

	[Fact]
	public void TheSwimSpriteBlinksEveryTenthOfASecond()
	{
		Load("myCoach_playScene");
		// Each match blinks from its start, the second as the first.
		for (int match = 0; match < 2; match++)
		{
			// A win spends the attempt, so each round sets one again.
			Attempts(1);
			OpenMatch(100, 1);
			Send("RivalReady1", "MatchPlay");
			string blinks = "";
			for (int i = 0; i < 8; i++)
			{
				blinks += Shown("SwimSprite") ? "1" : "0";
				Engine.Frame();
			}
			// The sprite starts hidden and then switches every two frames; the second match must
			// repeat the pattern from the start, so the blink resets per match.
			Assert.Equal("01100110", blinks);
			Wait(2);
			Send("RivalWin1", "ReturnReward");
		}
	}

	[Fact]
	public void TheViewportCameraFollowsItsCornersWhileTheOutfitListShows()
	{
		Load("myCoach_playScene");
		Camera camera = Any("ViewportCamera").GetComponent<Camera>();
		// The camera is off until the outfit list is selected in the collection popup.
		Assert.False(camera.enabled);
		Send("ClothManager", "CollectionPopupOpen");
		Send("CollectCloth", "SelectCollectionType");
		Assert.True(camera.enabled);
		// A unit is 640 of the 720x1280 pixels.
		Assert.Equal(40f / 720, camera.rect.x, 4);
		Assert.Equal(0.25f, camera.rect.y, 4);
		Assert.Equal(0.5f, camera.orthographicSize, 4);

		// Moving the bottom-right corner changes the camera's rect width and size on the next
		// frame, from the new corner position.
		Any("ViewportBottomRight").transform.localPosition = new Vector3(0.25f, 0, 0);
		Engine.Frame();
		Assert.Equal(480f / 720, camera.rect.width, 4);
		Assert.Equal(0.25f, camera.orthographicSize, 4);

		Send("ClothManager", "CollectionPopupClose");
		Assert.False(camera.enabled);
	}
}
