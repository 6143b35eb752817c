/*
 * Plays the chosen ending and keeps track of which endings have been cleared. EndingNameReceive is
 * set from outside and selects the branch: the fire ending opens a popup, while the other endings
 * hide the main buttons and start a dialogue through RouteManager and DialogueSystem. GoToIntro
 * stores a cleared flag of 1 in ObscuredPrefs under the ending's name, resets the replay prefs and
 * loads the intro scene. EndingListCheck reads those same keys back to choose the sprites.
 */
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;

public class EndingManager : MonoBehaviour {

	public static EndingManager EMInstance;

	public string EndingNameReceive;

	private int EndingClearCheck;

	public GameObject TopUI;
	public GameObject BT_Match;
	public GameObject BT_Collection;
	public GameObject BT_Upgrade;
	public GameObject BT_Shop;
	public GameObject BT_mp;

	public GameObject FireEndingPopup;

	public UISprite Sprite_HappyEnding;
	public UISprite Sprite_SuaEnding;
	public UISprite Sprite_JinsangEnding;
	public UISprite Sprite_FireEnding;

	private int EndingClearCheck_HappyEnding;
	private int EndingClearCheck_SuaEnding;
	private int EndingClearCheck_JinsangEnding;
	private int EndingClearCheck_FireEnding;


	void Awake()
	{
		if (EMInstance == null)
		{
			EMInstance = this;
		}
	}

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public void EndingDialoguePlay()
	{
		if(EndingNameReceive == "FireEnding")
		{
			FireEndingOpen();
		}

		else
		{
			// Marks the dialogue system as playing an ending scene before the route's dialogue is
			// chosen.
			DialogueSystem.DSInstance.EndingSceneCheck = "EndingScene";
			ClearGameUI();

			// HappyEnding plays the LoveCostume route, SuaEnding plays the SuaEnding route and
			// JinsangEnding plays the BadEnding2 route. Any other name selects no route here.
			if(EndingNameReceive == "HappyEnding") 				{RouteManager.RMInstance.DialogueRun("LoveCostume");}
			else if(EndingNameReceive == "SuaEnding") 			{RouteManager.RMInstance.DialogueRun("SuaEnding");}
			else if(EndingNameReceive == "JinsangEnding") 		{RouteManager.RMInstance.DialogueRun("BadEnding2");}
			
			DialogueSystem.DSInstance.DialogueRun();
		}
	}

	public void FireEndingOpen()
	{
		// When this flag is set, every EnergyObject removes its spot on its next Update.
		EnergySystem.ESInstance.DialogueCheckES = true;
		FireEndingPopup.SetActive(true);
		SoundManager.SMInstance.FireEndingSoundPlay();
		// The flag is written here as well as in GoToIntro, so the fire ending counts as cleared
		// as soon as its popup opens.
		ObscuredPrefs.SetInt("FireEnding",1);
	}

	void ClearGameUI()
	{
		TopUI.SetActive(false);
		BT_Match.SetActive(false);
		BT_Collection.SetActive(false);
		BT_Upgrade.SetActive(false);
		BT_Shop.SetActive(false);
		BT_mp.SetActive(false);
	}

	/// <summary>
	/// Unlike ClearGameUI, this leaves TopUI visible. AppearGameUIForMassage turns the same five
	/// buttons back on.
	/// </summary>
	public void ClearGameUIForMassage()
	{
		BT_Match.SetActive(false);
		BT_Collection.SetActive(false);
		BT_Upgrade.SetActive(false);
		BT_Shop.SetActive(false);
		BT_mp.SetActive(false);
	}

	public void AppearGameUIForMassage()
	{
		BT_Match.SetActive(true);
		BT_Collection.SetActive(true);
		BT_Upgrade.SetActive(true);
		BT_Shop.SetActive(true);
		BT_mp.SetActive(true);
	}

	public void GoToIntro()
	{
		if(EndingNameReceive == "HappyEnding") 				{ObscuredPrefs.SetInt("HappyEnding",1);}
		else if(EndingNameReceive == "SuaEnding") 			{ObscuredPrefs.SetInt("SuaEnding",1);}
		else if(EndingNameReceive == "JinsangEnding") 		{ObscuredPrefs.SetInt("JinsangEnding",1);}
		else if(EndingNameReceive == "FireEnding") 			{ObscuredPrefs.SetInt("FireEnding",1);}

		StatTracker.StatInstance.ResetPrefsForReplay();
		
		Application.LoadLevel("myCoach_intro");
	}

	public void EndingListCheck()
	{
		EndingClearCheck_HappyEnding = ObscuredPrefs.GetInt("HappyEnding");
		EndingClearCheck_SuaEnding = ObscuredPrefs.GetInt("SuaEnding");
		EndingClearCheck_JinsangEnding = ObscuredPrefs.GetInt("JinsangEnding");
		EndingClearCheck_FireEnding = ObscuredPrefs.GetInt("FireEnding");
		
		Debug.Log("HappyEnding Check : " + EndingClearCheck_HappyEnding);
		Debug.Log("SuaEnding Check : " + EndingClearCheck_SuaEnding);
		Debug.Log("JinsangEnding Check : " + EndingClearCheck_JinsangEnding);
		Debug.Log("FireEnding Check : " + EndingClearCheck_FireEnding);
		
		// A missing key reads as 0, so an ending that was never reached shows the "1" sprite. Only
		// a stored 1 switches it to the "2" sprite.
		if(EndingClearCheck_HappyEnding == 1)
		{Sprite_HappyEnding.spriteName = "endinglist_happyending2";}
		else {Sprite_HappyEnding.spriteName = "endinglist_happyending1";}
		
		if(EndingClearCheck_SuaEnding == 1)
		{Sprite_SuaEnding.spriteName = "endinglist_suaending2";}
		else {Sprite_SuaEnding.spriteName = "endinglist_suaending1";}
		
		if(EndingClearCheck_JinsangEnding == 1)
		{Sprite_JinsangEnding.spriteName = "endinglist_jinsangending2";}
		else {Sprite_JinsangEnding.spriteName = "endinglist_jinsangending1";}
		
		if(EndingClearCheck_FireEnding == 1)
		{Sprite_FireEnding.spriteName = "endinglist_fireending2";}
		else {Sprite_FireEnding.spriteName = "endinglist_fireending1";}
	}

}
