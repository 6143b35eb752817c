/*
 * Plays the story dialogue that each level-up triggers and checks outfits, portraits, bubbles,
 * music, the route and ending choices saved in prefs, speech bubbles, talks and the ending scene's
 * own dialogue. Most tests jump to a saved level with StartAt and move one level at a time with
 * LevelUp, then close each beat by sending StartDialogue or an answer button. Routes and endings
 * are read back from ObscuredPrefs and shown sprites.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class StoryTests : GameTest
{
	// A saved game: a first launch seeds the prefs, then the play scene loads again from them.
	static void StartAt(int level, string route = "BasicRoute", string ending = "None")
	{
		// The first load seeds the prefs so the values set next overwrite seeded ones, and the
		// second load reads them as a saved game.
		Load("myCoach_playScene");
		ObscuredPrefs.SetInt("UserLevel", level);
		ObscuredPrefs.SetString("RouteName", route);
		ObscuredPrefs.SetString("EndingSceneName", ending);
		Load("myCoach_playScene");
	}

	static void LevelUp()
	{
		// A score far above any max triggers the level-up on the next frame; from level n the
		// tests expect level n + 1.
		LevelSystem.LevelInstance.SetPrefLevelScore("NowLevelScore", 1000);
		Engine.Frame();
	}

	[Fact]
	public void AScoreReachingTheMaxLevelsUpAndPlaysTheFirstTraining()
	{
		Load("myCoach_playScene");
		LevelSystem.LevelInstance.SetPrefLevelScore("NowLevelScore", 9);
		Assert.Equal("0", Text("UserLevel"));
		Assert.Equal("9", Text("NowLevelScore"));
		Assert.False(Shown("DialogueUI"));

		// A score of 9 against a max of 10 stays at level 0; 10 levels up, resets the score to 0
		// and draws a new max between 30 and 69.
		LevelSystem.LevelInstance.SetPrefLevelScore("NowLevelScore", 10);
		Assert.Equal("1", Text("UserLevel"));
		Assert.Equal("-1", Text("Ranking"));
		Assert.Equal("0", Text("NowLevelScore"));
		Assert.InRange(int.Parse(Text("MaxLevelScore")), 30, 69);
		Assert.True(Shown("DialogueUI"));
		Assert.Equal("First training today, coach! I'm ready to swim.", Text("GirlMent"));
		Send("DialogueSystem", "StartDialogue");
		Assert.False(Shown("DialogueUI"));
		Assert.Equal("cswimsuit", SpriteName("YoonsulBody"));
		// The first beat's outfit is saved, and it is kept after the relaunch below.
		Assert.Equal("cswimsuit", ObscuredPrefs.GetString("NowClothes"));

		// After a relaunch, a beat that sets no outfit keeps the saved one.
		Load("myCoach_playScene");
		LevelUp();
		Assert.Equal("Coach, there's a match coming up. Do you think I can enter?", Text("GirlMent"));
		Send("DialogueSystem", "StartDialogue");
		Assert.Equal("cswimsuit", SpriteName("YoonsulBody"));
	}

	[Fact]
	public void TheBikiniEventDressesHerInTheBikiniWhileItPlays()
	{
		StartAt(11);
		LevelUp();
		Assert.Equal("12", Text("UserLevel"));
		// During the event the bikini sits on the second body sprite while the usual body is
		// hidden; closing the beat brings back the saved outfit.
		Assert.False(Shown("YoonsulBody"));
		Assert.Equal("cbikini", SpriteName("YoonsulBody2"));
		Assert.Equal("D-don't stare at my new swimsuit, coach!", Text("GirlMent"));
		Send("DialogueSystem", "StartDialogue");
		Assert.False(Shown("YoonsulBody2"));
		Assert.Equal("cswimsuit", SpriteName("YoonsulBody"));
		Assert.Equal("clothAtlas1", ObscuredPrefs.GetString("NowClothesAtlas"));
	}

	[Fact]
	public void Level22ForksOnTheSavedRoute()
	{
		StartAt(21);
		LevelUp();
		// From the basic route, level 22 switches the saved route to the happy route.
		Assert.Equal("HappyRoute", ObscuredPrefs.GetString("RouteName"));
		Assert.Equal("csailor", SpriteName("YoonsulBody2"));
		Assert.Equal("This outfit is far too embarrassing, coach!", Text("GirlMent"));
		Send("DialogueSystem", "StartDialogue");
		Assert.Equal("cswimsuit", SpriteName("YoonsulBody"));

		// The face pref set before StartAt survives both loads and shows at once.
		ObscuredPrefs.SetString("YoonsulFace", "ysbasic1");
		StartAt(21, "SuaRoute");
		Assert.Equal("ysbasic1", SpriteName("YoonsulFace"));
		LevelUp();
		Assert.True(Shown("RivalRura"));
		Assert.Equal("Yoonsul isn't the only one who wants your attention, coach.", Text("GirlMent"));
		// The Sua beat plays its route music and saves it as the BGM name.
		Assert.Equal("BGM_SuaRoute", Music());
		Assert.Equal("SuaRoute", ObscuredPrefs.GetString("BGMName"));
		Send("DialogueSystem", "StartDialogue");
		Assert.Equal("ysnormal", SpriteName("YoonsulFace"));
		Assert.Equal("SuaRoute", ObscuredPrefs.GetString("RouteName"));
	}

	[Fact]
	public void AQuestionTakesItsAnswerAndTheEndSavesTheRoute()
	{
		StartAt(14);
		Wait(4);
		Assert.True(Count("Orb1") > 0);
		LevelUp();
		// A question beat clears the orbs while it is up and hides the usual play button.
		Assert.Equal(0, Count("Orb1"));
		Assert.Equal("The match is over... coach, who will you look after now?", Text("GirlMent"));
		Assert.True(Shown("AnswerBt1") && Shown("AnswerBt2") && Shown("AnswerBt3"));
		Assert.False(Shown("DialoguePlay"));
		Assert.Equal("I'll stay with you, Yoonsul.", Text("Answer1"));
		Assert.Equal("I'd like to coach Sua too.", Text("Answer2"));
		Assert.Equal("Let's keep training together.", Text("Answer3"));

		Send("DialogueSystem", "BtnAnswer2");
		Assert.False(Shown("DialogueUI"));
		// Answer 2 sets the Sua route in both the pref and the level system, and energy drops to
		// 0; orbs return within 6 s.
		Assert.Equal(0, (int)EnergySystem.ESInstance.NowEnergys);
		Assert.Equal("SuaRoute", ObscuredPrefs.GetString("RouteName"));
		Assert.Equal("SuaRoute", LevelSystem.LevelInstance.RouteName);
		Wait(6);
		Assert.True(Count("Orb1") > 0);
	}

	[Fact]
	public void EachSpeakerHasItsBubbleAndPortraitsAndLoveIsSaved()
	{
		StartAt(2);
		LevelUp();
		// Coach lines use their own bubble and hide the girl's.
		Assert.True(Shown("CoachBubble"));
		Assert.False(Shown("GirlBubble"));
		Assert.Equal("Good form starts with the kick. Let me show you how.", Text("CoachMent"));
		Send("DialogueSystem", "StartDialogue");

		LevelUp();
		// A coach portrait beat hides the girl's face, her body and the coach head, and closing it
		// restores her.
		Assert.True(Shown("CoachMentSprite"));
		Assert.False(Shown("YoonsulFace") || Shown("YoonsulBody") || Shown("CoachHead"));
		Send("DialogueSystem", "StartDialogue");
		Assert.True(Shown("YoonsulFace") && Shown("YoonsulBody"));
		Assert.False(Shown("CoachMentSprite"));

		// Setting the level directly skips ahead so the next level-up plays that level's rival
		// beat.
		LevelSystem.LevelInstance.userLevel = 9;
		LevelUp();
		Assert.True(Shown("RivalRura"));
		Assert.False(Shown("YoonsulFace"));
		Send("DialogueSystem", "StartDialogue");
		Assert.False(Shown("RivalRura"));

		LevelUp();
		Send("DialogueSystem", "BtnAnswer3");
		// Answer 3 costs 5 love, saved as a float, while trust stays at its starting 50.
		Assert.Equal("-5", Text("LovePoint"));
		Assert.Equal(-5f, ObscuredPrefs.GetFloat("LovePoint"));
		Assert.Equal(50f, ObscuredPrefs.GetFloat("TrustCounts"));

		LevelSystem.LevelInstance.userLevel = 12;
		LevelUp();
		Assert.True(Shown("RivalRoy"));
		Send("DialogueSystem", "StartDialogue");
		Assert.False(Shown("RivalRoy"));
	}

	[Fact]
	public void TheHappyEndingHidesTheGameAndGoToIntroStartsAReplay()
	{
		StartAt(32, "HappyRoute");
		LevelUp();
		// The ending hides the top UI and every game button.
		Assert.False(Shown("TopUI") || Shown("BT_Match") || Shown("BT_Collection") || Shown("BT_Upgrade") || Shown("BT_Shop") || Shown("BT_mp"));
		Assert.Equal("cwitch", SpriteName("YoonsulBody2"));
		Assert.Equal("Do you like this costume, coach? I wore it just for you.", Text("GirlMent"));
		Assert.Equal("BGM_HappyEnding", Music());
		Send("DialogueSystem", "StartDialogue");
		Assert.False(Shown("DialogueUI"));
		Assert.True(Shown("GoToIntroBt"));

		Send("EndingManager", "GoToIntro");
		Assert.True(Shown("IntroManager"));
		// Going to the intro records the ending, and a new game starts at level 0 in the normal
		// outfit.
		Assert.Equal(1, ObscuredPrefs.GetInt("HappyEnding"));
		Send("IntroManager", "GoToPlayScene");
		Assert.Equal("0", Text("UserLevel"));
		Assert.Equal("cnormal", SpriteName("YoonsulBody"));
		Send("ClothManager", "CollectionPopupOpen");
		Send("CollectEnding", "SelectCollectionType");
		// The happy ending's mark uses its second sprite while the unseen Sua ending keeps its
		// first.
		Assert.Equal("endinglist_happyending2", SpriteName("HappyEndingMark"));
		Assert.Equal("endinglist_suaending1", SpriteName("SuaEndingMark"));
	}

	[Fact]
	public void TheSuaAndJinsangRoutesEndInTheirOwnEndings()
	{
		StartAt(23, "SuaRoute");
		LevelUp();
		Send("DialogueSystem", "BtnAnswer2");
		// On the Sua route, answer 2 at level 24 saves the Sua ending name; three more level-ups
		// reach it.
		Assert.Equal("suaending", ObscuredPrefs.GetString("EndingSceneName"));
		Assert.True(Shown("YoonsulFace"));
		LevelUp();
		Assert.Equal("You're not leaving me for Sua, are you, coach?", Text("GirlMent"));
		Send("DialogueSystem", "StartDialogue");
		// In the beat where she leaves, every one of her sprites is hidden.
		Assert.False(Shown("YoonsulFace") || Shown("YoonsulBody") || Shown("YoonsulBody2"));
		LevelUp();
		Assert.Equal("Yoonsul is gone... she left the pool without a word.", Text("GirlMent"));
		Send("DialogueSystem", "StartDialogue");
		LevelUp();
		Assert.False(Shown("TopUI"));
		Assert.Equal("From now on you're my coach. Let's aim for the top together!", Text("GirlMent"));
		Assert.Equal("BGM_SuaEnding", Music());
		Send("DialogueSystem", "StartDialogue");
		Assert.True(Shown("GoToIntroBt"));
		Send("EndingManager", "GoToIntro");
		Assert.Equal(1, ObscuredPrefs.GetInt("SuaEnding"));

		StartAt(33, "JinsangRoute");
		LevelUp();
		Assert.False(Shown("TopUI"));
		Assert.Equal("Our contract ended, and she never came back to the pool.", Text("GirlMent"));
		Assert.Equal("BGM_JinsangEnding", Music());
		Send("DialogueSystem", "StartDialogue");
		Send("EndingManager", "GoToIntro");
		Assert.Equal(1, ObscuredPrefs.GetInt("JinsangEnding"));
		// Finishing an ending resets the saved level to 0.
		Assert.Equal(0, ObscuredPrefs.GetInt("UserLevel"));

		// The late Jinsang route, taken from the Sua route, ends at level 40.
		StartAt(39, "JinsangRoute");
		LevelUp();
		Assert.False(Shown("TopUI"));
		Assert.Equal("Our contract ended, and she never came back to the pool.", Text("GirlMent"));
		Send("DialogueSystem", "StartDialogue");
		Assert.True(Shown("GoToIntroBt"));
	}

	[Fact]
	public void SpeechBubblesShowALineForTheirTime()
	{
		Load("myCoach_playScene");
		// The first two checks show nothing; the third shows an angry line with a matching face
		// and a vibration.
		Send("SpeechSystem", "AngryPointCheck");
		Send("SpeechSystem", "AngryPointCheck");
		Assert.False(Shown("SpeechBubble"));
		Send("SpeechSystem", "AngryPointCheck");
		Assert.Contains(Text("CharacterMent"), new[] { "Hey, that tickles!", "Careful, coach!" });
		Assert.Equal(Text("CharacterMent") == "Hey, that tickles!" ? "ysaang" : "ysbuku", SpriteName("YoonsulFace"));
		Assert.Contains("(vibrate)", Log);
		// The bubble stays for 3 s, then hides and the face returns to normal; the count starts
		// over, so two more checks show nothing.
		Wait(2.9f);
		Assert.True(Shown("SpeechBubble"));
		Wait(0.1f);
		Assert.False(Shown("SpeechBubble"));
		Assert.Equal("ysnormal", SpriteName("YoonsulFace"));
		Send("SpeechSystem", "AngryPointCheck");
		Send("SpeechSystem", "AngryPointCheck");
		Assert.False(Shown("SpeechBubble"));

		// With the number set to 1, the first collected orb shows no line and the second does.
		SpeechSystem.SpeechInstance.RandomMentShakeNum = 1;
		Send("Orb1", "OnPress");
		Send("Orb1", "OnPress");
		Assert.False(Shown("SpeechBubble"));
		Wait(1);
		Send("Orb1", "OnPress");
		Send("Orb1", "OnPress");
		Assert.Contains(Text("CharacterMent"), new[] { "Let's train hard today.", "The water is cold!" });
		Assert.Equal(Text("CharacterMent") == "The water is cold!" ? "ysbasic1" : "ysnormal", SpriteName("YoonsulFace"));
		Wait(3);

		Send("SpeechSystem", "LevelupMentRun");
		Assert.Contains(Text("CharacterMent"), new[] { "I got better!", "One more level!" });
		// Level-up lines last 5 s, common lines under 3 s.
		Wait(4.9f);
		Assert.True(Shown("SpeechBubble"));
		Wait(0.1f);
		Assert.False(Shown("SpeechBubble"));
		Send("SpeechSystem", "CommonSpeechRun");
		Assert.Contains(Text("CharacterMent"), new[] { "Good morning, coach.", "Ready to swim!" });
		Wait(3);
		Assert.False(Shown("SpeechBubble"));

		LevelSystem.LevelInstance.RouteName = "SuaRoute";
		// On the Sua route angry checks show nothing, even three in a row.
		for (int i = 0; i < 3; i++) Send("SpeechSystem", "AngryPointCheck");
		Assert.False(Shown("SpeechBubble"));
	}

	[Fact]
	public void ATalkShowsTalk2AndClosesTwoSecondsAfterTheReply()
	{
		Load("myCoach_playScene");
		Send("CollectionSystem", "TalkTest");
		Assert.Equal("Coach, what should I eat before a match?", Text("ChaMent"));
		Assert.Equal("Something light.", Text("TalkMent1"));
		Assert.Equal("Whatever you like.", Text("TalkMent2"));
		Assert.Equal("Nothing at all.", Text("TalkMent3"));
		Send("TalkAnswer2", "OnPress");
		Assert.Equal("Then I'll have cake!", Text("ChaMent"));
		Assert.False(Shown("TalkButtons"));
		// The log must hold "105" once the reply shows.
		Assert.Contains("105", Log);
		// The talk closes 2 s after the reply, still up at 1.9 s.
		Wait(1.9f);
		Assert.True(Shown("TalkUI"));
		Wait(0.1f);
		Assert.False(Shown("TalkUI"));

		// A talk from the shop starts over with its buttons shown again.
		Send("ShopTest", "TalkTest");
		Assert.True(Shown("TalkButtons"));
		Assert.Equal("Coach, what should I eat before a match?", Text("ChaMent"));
	}

	[Fact]
	public void TheEndingSceneDialoguePlaysAndLogsItsLines()
	{
		Load("myCoach_playScene");
		// The play scene loads first so the ending scene starts over its saved state.
		Load("EndingScene");
		Send("EndingDialogueSystem", "DialogueRun");
		Assert.True(Shown("DialogueUI"));
		Assert.Equal("Do you like this costume, coach? I wore it just for you.", Text("GirlMent"));
		Assert.Equal("ysaang2", SpriteName("YoonsulFace"));
		Assert.Contains("text:Do you like this costume, coach? I wore it just for you.", Log);
		Send("EndingDialogueSystem", "StartDialogue");
		Assert.False(Shown("DialogueUI"));
		Assert.Contains("Game OVER!!!!!!!!!!!!", Log);

		// Swapping the dialogue before DialogueRun picks which ending conversation plays; this one
		// has three answers.
		EndingDialogueSystem.EDSInstance._Dialog = DialoguerDialogues.SulProposal;
		Send("EndingDialogueSystem", "DialogueRun");
		Assert.True(Shown("AnswerBt1") && Shown("AnswerBt2") && Shown("AnswerBt3"));
		Assert.Equal("Let me think about it.", Text("Answer2"));
		// The log holds the message text of the answer options.
		Assert.Contains("msg:I can't promise that.", Log);
		Send("EndingDialogueSystem", "BtnAnswer3");
		Assert.False(Shown("DialogueUI"));

		EndingDialogueSystem.EDSInstance._Dialog = DialoguerDialogues.BadEnding2;
		Send("EndingDialogueSystem", "DialogueRun");
		// The coach portrait beat hides her sprites until it is closed.
		Assert.True(Shown("CoachMentSprite"));
		Assert.False(Shown("YoonsulFace") || Shown("YoonsulBody"));
		Send("EndingDialogueSystem", "StartDialogue");
		Assert.True(Shown("YoonsulFace") && Shown("YoonsulBody"));
		Assert.False(Shown("CoachMentSprite"));
	}
}
