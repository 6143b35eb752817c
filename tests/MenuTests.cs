/*
 * Drives the play scene by sending the same messages that taps and buttons send, and checks the
 * ruby, level-up, collection, outfit, upgrade, shop and face-swap flows through the labels,
 * sprites, prefs and sounds that the scene shows. Each test loads myCoach_playScene on its own
 * fresh prefs file. The asserts show a start of 300 rubies, level 0 and no energy. Send finds an
 * active object by name, delivers the message and runs one frame, so each assert sees the scene
 * after that frame. Part and LastSound read a row's parts and the latest one-shot sound.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	// A list row's part: the rows share their part names, so the part is found under its row.
	static GameObject Part(string row, string name)
	{
		// Inactive parts are found as well, so activeSelf can be checked on hidden parts; First
		// throws when no row has that part, which fails the test.
		return Engine.objects.First(go => go.name == name && go.transform.parent != null && go.transform.parent.gameObject.name == row);
	}

	static string LastSound()
	{
		// Last throws when nothing has been played, so this is only called after a sound is
		// expected.
		return Any("SoundManager").GetComponent<AudioSource>().oneShots.Last().name;
	}

	/// <summary>
	/// At level 0 the level-up is expected to cost 2 rubies: 300 − 2 = 298, the level goes from 0
	/// to 1, the level score resets to 0, and the first dialogue line appears.
	/// </summary>
	[Fact]
	public void LevelupByRubySpendsRubiesAndLevelsUpWithTheBeat()
	{
		Load("myCoach_playScene");
		// The shared purchase popup is expected to show its level-up text rather than the item
		// text, priced in rubies.
		Send("LevelSystem", "LevelupByRuby");
		Assert.True(Shown("LevelUpMent"));
		Assert.False(Shown("PurchaseMent"));
		Assert.Equal("Ruby", Text("PointType"));
		Assert.Equal("2", Text("PointForPurchase"));

		Send("PurchasePopup", "PurchaseAction");
		Assert.False(Shown("PurchasePopup"));
		Assert.Equal("298", Text("RubyCount"));
		Assert.Equal("1", Text("UserLevel"));
		Assert.Equal("0", Text("NowLevelScore"));
		Assert.True(Shown("DialogueUI"));
		Assert.Equal("First training today, coach! I'm ready to swim.", Text("GirlMent"));
	}

	[Fact]
	public void LevelUpPriceFollowsTheRemainingScore()
	{
		Load("myCoach_playScene");
		LevelSystem level = LevelSystem.LevelInstance;
		level.MaxLevelScoreTemp = 60;
		// With a maximum of 60, each pair sits on one side of a price step: a remaining score of
		// 44 (60 − 16) costs 5 but 45 costs 10, and 20 costs 5 but 19 costs 2, so the steps fall
		// between 44 and 45 and between 19 and 20.
		foreach (var (now, price) in new[] { (16f, "5"), (15f, "10"), (40f, "5"), (41f, "2") })
		{
			// The score is set on the singleton without any play, and Send's frame runs before the
			// price label is read.
			level.NowLevelScoreTemp = now;
			Send("LevelSystem", "LevelupByRuby");
			Assert.Equal(price, Text("PointForPurchase"));
		}
	}

	[Fact]
	public void RubiesAreAddedAndSpentUpToTheBalance()
	{
		Load("myCoach_playScene");
		// The int goes through SendMessage and is converted to the receiver's parameter type; 300
		// + 5 = 305.
		Send("MPSystem", "GetMpPoint", 5);
		Assert.Equal("305", Text("RubyCount"));
		// One more than the balance is refused: the label keeps 305 and the refusal is only
		// logged.
		Send("MPSystem", "UseMpPoint", 306);
		Assert.Equal("305", Text("RubyCount"));
		Assert.Contains("Out of Ruby.", Log);
		// Spending exactly the balance is allowed, and both the label and the MpScores pref reach
		// 0.
		Send("MPSystem", "UseMpPoint", 305);
		Assert.Equal("0", Text("RubyCount"));
		Assert.Equal(0, ObscuredPrefs.GetInt("MpScores"));
	}

	[Fact]
	public void CollectionShowsTheListsAndMarksTheClearedEndings()
	{
		Load("myCoach_playScene");
		// The prefs are set after the load, so the marks are expected to follow the prefs as they
		// stand when the popup opens.
		ObscuredPrefs.SetInt("SuaEnding", 1);
		ObscuredPrefs.SetInt("FireEnding", 1);
		Send("ClothManager", "CollectionPopupOpen");
		Assert.True(Shown("CollectionTypeList"));
		// A cleared ending shows its sprite ending in 2 and an uncleared one its sprite ending in
		// 1.
		Assert.Equal("endinglist_happyending1", SpriteName("HappyEndingMark"));
		Assert.Equal("endinglist_suaending2", SpriteName("SuaEndingMark"));
		Assert.Equal("endinglist_jinsangending1", SpriteName("JinsangEndingMark"));
		Assert.Equal("endinglist_fireending2", SpriteName("FireEndingMark"));

		Send("CollectEnding", "SelectCollectionType");
		Assert.False(Shown("CollectionTypeList"));
		Assert.True(Shown("EndingClearList"));
		Send("ClothManager", "CollectionPopupClose");
		Assert.False(Shown("CollectionPopup"));
		// Closing also turns off the list chosen inside the popup, not just its parent, so the
		// next opening starts again at the type list.
		Assert.False(Any("EndingClearList").activeSelf);

		Send("ClothManager", "CollectionPopupOpen");
		Assert.True(Shown("CollectionTypeList"));
		Assert.False(Shown("EndingClearList"));
		Send("CollectCloth", "SelectCollectionType");
		Assert.False(Shown("CollectionTypeList"));
		Assert.True(Shown("CollectionList"));
		Send("ClothManager", "CollectionPopupClose");
		// activeSelf checks each list's own flag, which a hidden parent would not change.
		Assert.False(Any("CollectionList").activeSelf);
		Assert.False(Any("CollectionTypeList").activeSelf);
	}

	[Fact]
	public void BoughtOutfitIsWornAndKeptOnTheNextLaunch()
	{
		Load("myCoach_playScene");
		Send("ClothManager", "CollectionPopupOpen");
		Send("CollectCloth", "SelectCollectionType");
		Send("Cloth_cbikini", "ClothPurchaseCheck");
		Assert.True(Shown("PurchaseMent"));
		Assert.Equal("100", Text("PointForPurchase"));
		Send("PurchasePopup", "PurchaseAction");
		// cbikini costs 100, so 300 − 100 = 200 rubies remain.
		Assert.Equal("200", Text("RubyCount"));
		Assert.Equal("The item purchase has been completed.", Text("PurchaseMent"));
		// After the purchase the row swaps its price for its purchased mark.
		Assert.False(Part("Cloth_cbikini", "ClothPrice").activeSelf);
		Assert.True(Part("Cloth_cbikini", "ClothPurchased").activeSelf);
		Send("PurchasePopup", "PurchasePopupClose");

		// A bought row opens the change popup instead of the purchase popup.
		Send("Cloth_cbikini", "ClothPurchaseCheck");
		Assert.False(Shown("PurchasePopup"));
		Assert.True(Shown("ClothChangePopup"));
		Send("ClothChangePopup", "PopupClose");
		Assert.False(Shown("ClothChangePopup"));
		Send("Cloth_cbikini", "ClothPurchaseCheck");
		Send("ClothChangePopup", "ClothChangeBT");
		Assert.False(Shown("ClothChangePopup"));
		Assert.False(Shown("CollectionPopup"));
		Assert.True(Shown("ClothEffect"));
		// Right after the change the old body still wears cnormal; after 0.15 s, which is three
		// frames of 0.05 s, the sound has played and the second body wears cbikini.
		Assert.Equal("cnormal", SpriteName("YoonsulBody"));
		Wait(0.15f);
		Assert.Equal("ClothChange", LastSound());
		Assert.False(Shown("YoonsulBody"));
		Assert.True(Shown("YoonsulBody2"));
		Assert.Equal("cbikini", SpriteName("YoonsulBody2"));

		// The same prefs path is set again and the scene reloaded, as at a next launch; the worn
		// outfit and the bought mark are expected back, while the unbought cwitch row still shows
		// its price.
		ObscuredPrefs.FilePath = ObscuredPrefs.FilePath;
		Load("myCoach_playScene");
		Assert.True(Shown("YoonsulBody2"));
		Assert.Equal("cbikini", SpriteName("YoonsulBody2"));
		Send("ClothManager", "CollectionPopupOpen");
		Send("CollectCloth", "SelectCollectionType");
		Assert.False(Part("Cloth_cbikini", "ClothPrice").activeSelf);
		Assert.True(Part("Cloth_cbikini", "ClothPurchased").activeSelf);
		Assert.True(Part("Cloth_cwitch", "ClothPrice").activeSelf);
	}

	[Fact]
	public void UpgradeListsAndBuyingTheNextEnergyType()
	{
		Load("myCoach_playScene");
		Send("UpgradeSystem", "UpgradePopupOpen");
		Assert.True(Shown("UpgradeTypeList"));
		// BodyTouch is expected to leave the type list up, while Match opens its own list.
		Send("UpgradeTypeBodyTouch", "SelectUpgradeType");
		Assert.True(Shown("UpgradeTypeList"));
		Send("UpgradeTypeMatch", "SelectUpgradeType");
		Assert.False(Shown("UpgradeTypeList"));
		Assert.True(Shown("UpgradeListMatch"));
		Send("UpgradeSystem", "UpgradePopupClose");
		Assert.False(Shown("UpgradePopup"));
		Assert.False(Any("UpgradeListMatch").activeSelf);
		Assert.False(Any("UpgradeTypeList").activeSelf);

		// With 100 energy, the second energy type's price of 100 is just affordable: energy falls
		// to 0, rubies stay at 300, and EnergyGetNum goes from 1 to 2 both in memory and in prefs.
		StatTracker.StatInstance.SetPref("EnergyPoints", 100);
		Send("UpgradeSystem", "UpgradePopupOpen");
		Send("UpgradeTypeEnergy", "SelectUpgradeType");
		Send("UpgradeEnergy2", "PurchaseCheck");
		Assert.Equal("Energy", Text("PointType"));
		Assert.Equal("100", Text("PointForPurchase"));
		Send("PurchasePopup", "PurchaseAction");
		Assert.Equal("0", Text("EnergyCount"));
		Assert.Equal("300", Text("RubyCount"));
		Assert.Equal(2, (int)EnergySystem.ESInstance.EnergyGetNum);
		Assert.Equal(2, ObscuredPrefs.GetInt("EnergyGetNums"));
		Assert.False(Part("UpgradeEnergy2", "NeedMPIcon").activeSelf);
		Assert.True(Part("UpgradeEnergy2", "UpgradePurchased").activeSelf);
		// After a purchase the popup offers only the confirm button.
		Assert.True(Shown("ConfirmBt"));
		Assert.False(Shown("PurchaseBt"));

		Send("PurchasePopup", "PurchasePopupClose");
		Assert.False(Shown("PurchasePopup"));
		// Closing restores every default part and the question text, so the next purchase popup
		// opens as a question again.
		foreach (string part in new[] { "PointType", "PointForPurchase", "EndingText", "PurchaseBt", "PurchaseCancelBt" })
		{
			Assert.True(Any(part).activeSelf, part);
		}
		Assert.False(Any("ConfirmBt").activeSelf);
		Assert.Equal("Would you like to buy your chosen item?", Text("PurchaseMent"));
	}

	// Each branch compares the price with the balance of the item's own point type.
	[Fact]
	public void UpgradeCheckSaysWhyAnEnergyTypeCannotBeBought()
	{
		Load("myCoach_playScene");
		Send("UpgradeSystem", "UpgradePopupOpen");
		Send("UpgradeTypeEnergy", "SelectUpgradeType");
		// Energy3 asked for before Energy2 is refused with the order message.
		Send("UpgradeEnergy3", "PurchaseCheck");
		Assert.Equal("Please purchase an item\nin front of the first.", Text("MessageText"));
		Send("MatchEvent", "MessagePopupClose");

		// 300 rubies but no energy: the energy type is short of energy.
		Send("UpgradeEnergy2", "PurchaseCheck");
		Assert.False(Shown("PurchasePopup"));
		Assert.True(Shown("MessagePopup"));
		Assert.Equal("To purchase requires more Energy.", Text("MessageText"));
		Send("MatchEvent", "MessagePopupClose");

		// Opened while affordable, then the energy is spent elsewhere: nothing is bought.
		StatTracker.StatInstance.SetPref("EnergyPoints", 350);
		Send("UpgradeEnergy2", "PurchaseCheck");
		// The energy drops to 50 between the check and the action, so the action must check the
		// balance again; nothing is spent and the count stays at 1.
		StatTracker.StatInstance.SetPref("EnergyPoints", 50);
		Send("PurchasePopup", "PurchaseAction");
		Assert.Equal("To purchase requires more Energy.", Text("PurchaseMent"));
		Assert.Equal(50, ObscuredPrefs.GetInt("EnergyPoints"));
		Assert.Equal(1, (int)EnergySystem.ESInstance.EnergyGetNum);
		Send("PurchasePopup", "PurchasePopupClose");

		StatTracker.StatInstance.SetPref("EnergyPoints", 350);
		Send("UpgradeEnergy2", "PurchaseCheck");
		Send("PurchasePopup", "PurchaseAction");
		Send("PurchasePopup", "PurchasePopupClose");
		// Once Energy2 is really bought, checking it again gives the already-purchased message.
		Send("UpgradeEnergy2", "PurchaseCheck");
		Assert.Equal("Already purchased the item.", Text("MessageText"));
		Send("MatchEvent", "MessagePopupClose");

		// 250 energy but 150 rubies: the ruby type is short of rubies.
		Send("MPSystem", "UseMpPoint", 150);
		Send("UpgradeEnergy3", "PurchaseCheck");
		Assert.False(Shown("PurchasePopup"));
		Assert.True(Shown("MessagePopup"));
		Assert.Equal("To purchase requires more rubies.", Text("MessageText"));
		// The refusal leaves the count at 2, from the earlier purchase.
		Assert.Equal(2, (int)EnergySystem.ESInstance.EnergyGetNum);
	}

	[Fact]
	public void PurchasesWithTooFewRubiesSpendNothing()
	{
		Load("myCoach_playScene");
		Send("ClothManager", "CollectionPopupOpen");
		Send("CollectCloth", "SelectCollectionType");
		Send("Cloth_clingerie", "ClothPurchaseCheck");
		// clingerie costs 500, above the 300 rubies: the action is refused, the label stays 300,
		// the pref stays 0 and the price stays shown.
		Assert.Equal("500", Text("PointForPurchase"));
		Send("PurchasePopup", "PurchaseAction");
		Assert.Equal("To purchase requires more rubies.", Text("PurchaseMent"));
		Assert.Equal("300", Text("RubyCount"));
		Assert.Equal(0, ObscuredPrefs.GetInt("clingerie"));
		Assert.True(Part("Cloth_clingerie", "ClothPrice").activeSelf);
		Send("PurchasePopup", "PurchasePopupClose");
		Send("ClothManager", "CollectionPopupClose");

		// The ruby energy type, opened while affordable, then the rubies are spent elsewhere.
		EnergySystem.ESInstance.EnergyGetNum = 2;
		Send("UpgradeSystem", "UpgradePopupOpen");
		Send("UpgradeTypeEnergy", "SelectUpgradeType");
		Send("UpgradeEnergy3", "PurchaseCheck");
		Assert.Equal("200", Text("PointForPurchase"));
		// 300 − 101 = 199 leaves the balance one ruby short of 200 after the popup has opened, and
		// the action spends nothing.
		Send("MPSystem", "UseMpPoint", 101);
		Send("PurchasePopup", "PurchaseAction");
		Assert.Equal("To purchase requires more rubies.", Text("PurchaseMent"));
		Assert.Equal("199", Text("RubyCount"));
		Assert.Equal(2, (int)EnergySystem.ESInstance.EnergyGetNum);
		Assert.True(Part("UpgradeEnergy3", "NeedMPIcon").activeSelf);
		Send("PurchasePopup", "PurchasePopupClose");
		Send("UpgradeSystem", "UpgradePopupClose");

		// 199 − 198 leaves 1 ruby, below the level-up price of 2 at level 0, so the level stays 0
		// and the balance stays 1.
		Send("MPSystem", "UseMpPoint", 198);
		Send("LevelSystem", "LevelupByRuby");
		Send("PurchasePopup", "PurchaseAction");
		Assert.Equal("To purchase requires more rubies.", Text("LevelUpMent"));
		Assert.Equal("1", Text("RubyCount"));
		Assert.Equal("0", Text("UserLevel"));

		// Closed after the refusal, the level-up popup asks again once the rubies are there.
		Send("PurchasePopup", "PurchasePopupClose");
		// 1 + 10 = 11 rubies covers the price, and the popup asks its question again.
		Send("MPSystem", "GetMpPoint", 10);
		Send("LevelSystem", "LevelupByRuby");
		Assert.Equal("Level up now with rubies?", Text("LevelUpMent"));
	}

	[Fact]
	public void ShopOpensAndEachPackMakesAnUnpaidBillingCall()
	{
		Load("myCoach_playScene");
		Send("IapManager", "OpenShopPopup");
		Assert.True(Shown("ShopPopup"));
		// Opening the shop plays the button click.
		Assert.Equal("ButtonClick", LastSound());
		// Each pack calls the billing plug-in with its own SKU; the purchase comes back unpaid, so
		// the balance stays at 300.
		Send("IapManager", "PurchaseItem1");
		Send("IapManager", "PurchaseItem2");
		Send("IapManager", "PurchaseItem3");
		Assert.Contains("Billing: purchase of ruby_100 not paid", Log);
		Assert.Contains("Billing: purchase of ruby_300 not paid", Log);
		Assert.Contains("Billing: purchase of ruby_1000 not paid", Log);
		Assert.Equal("300", Text("RubyCount"));
		Send("IapManager", "CloseShopPopup");
		Assert.False(Shown("ShopPopup"));
	}

	[Fact]
	public void SwapTestTogglesTheFace()
	{
		Load("myCoach_playScene");
		// Each SwapTest flips YoonsulFace between swaptest and basic, so two calls are expected to
		// return it to basic.
		Send("CollectionSystem", "SwapTest");
		Assert.Equal("swaptest", SpriteName("YoonsulFace"));
		Send("CollectionSystem", "SwapTest");
		Assert.Equal("basic", SpriteName("YoonsulFace"));
	}
}
