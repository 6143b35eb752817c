/*
 * Checks the intro's start button, what a first launch seeds into the saved prefs and what a later
 * launch restores, and the tutorial and back-key exit flow. Each test loads a scene and asserts on
 * labels, sprites, music and the engine's quit flag.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartButtonHidesTheLogoAndLoadsThePlayScene()
	{
		Load("myCoach_intro");
		IntroManager intro = Any("IntroManager").GetComponent<IntroManager>();
		intro.GoToPlayScene();

		Assert.False(Shown("Logo"));
		Assert.False(Shown("StartButton"));
		Assert.True(Shown("Loading"));
		// The button's click sound is the first one-shot of the intro's sound player.
		Assert.Equal("IntroButtonClick", intro.IntroSceneSound.oneShots[0].name);
		// The play scene is up one frame after the click, and the intro objects are gone.
		Engine.Frame();
		Assert.True(Shown("StatTracker"));
		Assert.False(Shown("IntroManager"));
	}

	[Fact]
	public void FirstLaunchSeedsThePrefsAndALaterLaunchRestoresWhatWasSaved()
	{
		// A first launch shows the seeded defaults: 0 energy, 50 trust, 1 attempt, 300 rubies,
		// level 0 with a max score of 10, the normal outfit and face, and the basic route music.
		Load("myCoach_playScene");
		Assert.Equal("0", Text("EnergyCount"));
		Assert.Equal("50", Text("TrustCount"));
		Assert.Equal("1", Text("MatchAvailable"));
		Assert.Equal("300", Text("RubyCount"));
		Assert.Equal("0", Text("UserLevel"));
		Assert.Equal("10", Text("MaxLevelScore"));
		Assert.Equal("cnormal", SpriteName("YoonsulBody"));
		Assert.Equal("ysnormal", SpriteName("YoonsulFace"));
		Assert.Equal("BGM_BasicRoute", Music());

		Send("LevelSystem", "LevelupByRuby");
		// The ruby level-up costs 2, so the reload shows 298 rubies and level 1.
		Send("PurchasePopup", "PurchaseAction");
		Send("DialogueSystem", "StartDialogue");
		Assert.Equal("cswimsuit", SpriteName("YoonsulBody"));
		// Reassigning the path before the reload is done so that the second launch reads what the
		// first one saved.
		ObscuredPrefs.FilePath = ObscuredPrefs.FilePath;

		Load("myCoach_playScene");
		Assert.Equal("1", Text("UserLevel"));
		Assert.Equal("cswimsuit", SpriteName("YoonsulBody"));
		Assert.Equal("BGM_BasicRoute", Music());
		Assert.Equal("298", Text("RubyCount"));
	}

	[Fact]
	public void TutorialAndTheBackKeyExitCheck()
	{
		Load("myCoach_playScene");
		Send("GameController", "TutorialOpen");
		Assert.False(Shown("TutorialButton"));
		Assert.True(Shown("Tutorial"));
		Send("GameController", "TutorialClose");
		Assert.True(Shown("TutorialButton"));
		Assert.False(Shown("Tutorial"));

		// Escape is only read on a frame, so the exit popup is still hidden until the next one
		// runs.
		Engine.PressKey(KeyCode.Escape);
		Assert.False(Shown("ExitCheckPopup"));
		Engine.Frame();
		Assert.True(Shown("ExitCheckPopup"));
		Send("GameController", "ExitCheckPopupClose");
		Assert.False(Shown("ExitCheckPopup"));
		Send("GameController", "GameExit");
		Assert.True(Engine.quitRequested);
	}
}
