/*
 * Keeps the player's persistent stats in ObscuredPrefs and mirrors them into UI labels and cached
 * fields. Awake writes defaults on a first run, loads each stat and claims the static
 * StatInstance. Callers then change stats through the SetPref overloads, which write only keys
 * that already exist, save, and refresh the matching cache. Each frame Update reopens matches and
 * ads once their timers run out, reading the stored lastMatchTime and lastAdsTime strings, and
 * opens the fire ending once trust reaches zero or below.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class StatTracker : MonoBehaviour {
	/// <summary>
	/// Set by the first StatTracker to run Awake; later instances leave it unchanged.
	/// </summary>
	public static StatTracker StatInstance;

	public UILabel EnergyCountLabel;
	public UILabel TrustCountLabel;
	public ObscuredInt EnergyScoreTemp;
	public float TrustCountTemp;

	/// <summary>
	/// Match flag: at 0, Update sets it back to 1 once more than 30 seconds have passed since
	/// lastMatchTime.
	/// </summary>
	public ObscuredInt MatchAvailable;
	public UILabel MatchAvailableNum;

	/// <summary>
	/// 0 means ads are recharging and Update counts down the recharge label; 1 shows the available
	/// text.
	/// </summary>
	public ObscuredInt AdsAvailable;
	public UILabel AdsAvailableText;
	public UILabel AdsRechargeTime;

	public ObscuredInt MpScoreLoad;
	public UILabel MpScoreLabel;

	public UILabel LovePointLabel;
	public float LovePointSaved;

	private float LovePointReceive;
	private float TrustPointReceive;

	private string RouteNameReceive;
	private string SubRouteNameReceive;
	private string EndingSceneNameReceive;
	private string EndingClearNameReceive;

	public string BgmNameReceive;

	private int TimeGap;
	private int RestTimeSetting;
	private string LastMatch;
	string str;
	int hours; int minute; int second;

	private int ATimeGap;
	private string LastAdsPlayed;

	private int GameStart;

	/// <summary>
	/// Lets Update open the fire ending once rather than every frame.
	/// </summary>
	private bool FireEndingActivate = false;
	// Use this for initialization
	void Awake () {
		GameStart = ObscuredPrefs.GetInt("GameStart");
		FireEndingActivate = false;
		//광고 보기
		AdsAvailable = ObscuredPrefs.GetInt("AdsAvailables");
		// Only 0 and 1 switch the labels; any other stored value leaves both as the scene set
		// them.
		if (AdsAvailable==0)
		{
			AdsAvailableText.gameObject.SetActive(false);
			AdsRechargeTime.gameObject.SetActive(true);
		}
		else if (AdsAvailable==1)
		{
			AdsAvailableText.gameObject.SetActive(true);
			AdsRechargeTime.gameObject.SetActive(false);
		}
		// A GameStart of 0 marks a first run, so every stat key is written with its default before
		// the loads below.
		if (GameStart == 0)
		{
			ResetAllPrefs();
			ObscuredPrefs.SetInt("GameStart", 1);
		}

		if (StatInstance == null)
		{
			StatInstance = this;
		}

		EnergyScoreTemp = ObscuredPrefs.GetInt("EnergyPoints");
		EnergyCountLabel.text = EnergyScoreTemp.ToString();
		// Writing the loaded value back creates the key if it was absent, which the SetPref
		// overloads need because they only overwrite existing keys.
		ObscuredPrefs.SetInt("EnergyPoints", EnergyScoreTemp);

		TrustCountTemp = ObscuredPrefs.GetFloat("TrustCounts");
		// The f0 format shows trust with no decimals, so 49.6 displays as 50.
		TrustCountLabel.text = string.Format("{0:f0}", TrustCountTemp);
		ObscuredPrefs.SetFloat("TrustCounts", TrustCountTemp);

		MatchAvailable = ObscuredPrefs.GetInt("MatchAvailables");
		MatchAvailableNum.text = MatchAvailable.ToString();
		ObscuredPrefs.SetInt("MatchAvailables", MatchAvailable);

		MpScoreLoad = ObscuredPrefs.GetInt("MpScores");
		MpScoreLabel.text = MpScoreLoad.ToString();
		ObscuredPrefs.SetInt("MpScores", MpScoreLoad);

		LovePointSaved = ObscuredPrefs.GetFloat("LovePoint");
		LovePointLabel.text = LovePointSaved.ToString();
		ObscuredPrefs.SetFloat("LovePoint", LovePointSaved);
	}
	/// <summary>
	/// Writes the starting value of every stat, route, clothes and ending key, then saves; only
	/// Awake calls it, on a first run.
	/// </summary>
	void ResetAllPrefs()
	{
		ObscuredPrefs.SetInt("GameStart", 1);
		ObscuredPrefs.SetInt("EnergyPoints", 0);
		ObscuredPrefs.SetFloat("TrustCounts", 50f);
		ObscuredPrefs.SetInt("UserLevel", 0);
		ObscuredPrefs.SetInt("PlayerRanking", 0);
		ObscuredPrefs.SetInt("MatchAvailables", 1);
		ObscuredPrefs.SetInt("AdsAvailables", 1);
		ObscuredPrefs.SetFloat("NowLevelScore", 0);
		ObscuredPrefs.SetFloat("MaxLevelScore", 10f);
		ObscuredPrefs.SetInt("EnergyGetNums", 1);
		ObscuredPrefs.SetInt("RivalGetNums", 1);
		ObscuredPrefs.SetInt("MpScores", 300);
		ObscuredPrefs.SetFloat("LovePoint", 0f);
		ObscuredPrefs.SetString("RouteName", "BasicRoute");
		ObscuredPrefs.SetString("SubRouteName", "Good");
		ObscuredPrefs.SetString("NowClothesAtlas", "clothAtlas1");
		ObscuredPrefs.SetString("NowClothes", "cnormal");
		ObscuredPrefs.SetString("EndingSceneName", "None");
		ObscuredPrefs.SetString("EndingClearName", "None");
		ObscuredPrefs.SetInt("FireEnding", 0);
		ObscuredPrefs.SetInt("HappyEnding", 0);
		ObscuredPrefs.SetInt("SuaEnding", 0);
		ObscuredPrefs.SetInt("JinsangEnding", 0);

		ObscuredPrefs.SetInt("cnormal", 0);
		ObscuredPrefs.SetInt("conepiece", 0);
		ObscuredPrefs.SetInt("cbikini", 0);
		ObscuredPrefs.SetInt("cwitch", 0);
		ObscuredPrefs.SetInt("csailor", 0);
		ObscuredPrefs.SetInt("cswimsuit", 0);
		ObscuredPrefs.SetInt("clingerie", 0);

		ObscuredPrefs.SetString("YoonsulFace", "ysnormal");
		ObscuredPrefs.SetString("BGMName", "BasicRoute");
		ObscuredPrefs.Save();

	}
	/// <summary>
	/// Restores a subset of defaults. GameStart, PlayerRanking, EnergyGetNums, MpScores, LovePoint,
	/// the ending flags and the clothes keys keep their values. Only prefs change, not the cached
	/// fields or labels, and it does not call Save.
	/// </summary>
	public void ResetPrefsForReplay()
	{
		ObscuredPrefs.SetInt("EnergyPoints", 0);
		ObscuredPrefs.SetFloat("TrustCounts", 50f);
		ObscuredPrefs.SetInt("UserLevel", 0);
		ObscuredPrefs.SetInt("MatchAvailables", 1);
		ObscuredPrefs.SetInt("AdsAvailables", 1);
		ObscuredPrefs.SetFloat("NowLevelScore", 0);
		ObscuredPrefs.SetFloat("MaxLevelScore", 10f);
		ObscuredPrefs.SetInt("RivalGetNums", 1);
		ObscuredPrefs.SetString("RouteName", "BasicRoute");
		ObscuredPrefs.SetString("SubRouteName", "Good");
		ObscuredPrefs.SetString("NowClothesAtlas", "clothAtlas1");
		ObscuredPrefs.SetString("NowClothes", "cnormal");
		ObscuredPrefs.SetString("EndingSceneName", "None");
		ObscuredPrefs.SetString("EndingClearName", "None");

		ObscuredPrefs.SetString("BGMName", "BasicRoute");
		ObscuredPrefs.SetString("YoonsulFace", "ysnormal");

	}
	/// <summary>
	/// Overwrites the int only if the key exists and saves either way. It then reloads the cached
	/// field and label for EnergyPoints, MatchAvailables or MpScores; other keys, such as
	/// RivalGetNums, get no refresh.
	/// </summary>
	public void SetPref(string Pref,int intValue)
	{
		if (ObscuredPrefs.HasKey(Pref))
		{
			ObscuredPrefs.SetInt(Pref, intValue);
		}
		ObscuredPrefs.Save();
		if (Pref == "EnergyPoints")
		{
			EnergyScoreTemp = ObscuredPrefs.GetInt("EnergyPoints");
			EnergyCountLabel.text = EnergyScoreTemp.ToString();
		}
		else if (Pref == "MatchAvailables")
		{
			MatchAvailable = ObscuredPrefs.GetInt("MatchAvailables");
			MatchAvailableNum.text = MatchAvailable.ToString();
		}
		else if (Pref == "MpScores")
		{
			MpScoreLoad = ObscuredPrefs.GetInt("MpScores");
			MpScoreLabel.text = MpScoreLoad.ToString();
		}
	}
	public void SetPref(string Pref, float fltValue = 0)
	{
		// A value of exactly 0 is not written, so a call with 0f only saves and reloads the cached
		// trust or love value and its label.
		if (fltValue != 0)
		{
			if (ObscuredPrefs.HasKey(Pref))
			{
				ObscuredPrefs.SetFloat(Pref, fltValue);
			}
		}
		ObscuredPrefs.Save();
		
		if (Pref == "TrustCounts")
		{
			TrustCountTemp = ObscuredPrefs.GetFloat("TrustCounts");
			TrustCountLabel.text = string.Format("{0:f0}", TrustCountTemp);
		}
		if (Pref == "LovePoint")
		{
			LovePointSaved = ObscuredPrefs.GetFloat("LovePoint");
			LovePointLabel.text = LovePointSaved.ToString();
		}
	}
	public void SetPref(string Pref, string strValue = "")
	{
		// An empty string is not written, and no cached field is refreshed for string keys.
		if (strValue != string.Empty)
		{
			if (ObscuredPrefs.HasKey(Pref))
			{
				ObscuredPrefs.SetString(Pref, strValue);
			}
		}
		ObscuredPrefs.Save();
	}

	void SaveAllPrefs()
	{
		ObscuredPrefs.Save();
	}

	/// <summary>
	/// Copies the dialogue's globals into prefs without saving. Floats 0 and 1 go to LovePoint and
	/// TrustCounts. Strings 2, 4, 5 and 6 go to the route, sub-route, ending scene and ending clear
	/// names, which are also pushed to LevelSystem.
	/// </summary>
	public void StatusRefresh()
	{
		LovePointReceive = Dialoguer.GetGlobalFloat(0);
		LovePointLabel.text = LovePointReceive.ToString();
		ObscuredPrefs.SetFloat("LovePoint", LovePointReceive);

		TrustPointReceive = Dialoguer.GetGlobalFloat(1);
		TrustCountLabel.text = string.Format("{0:f0}", TrustPointReceive);
		ObscuredPrefs.SetFloat("TrustCounts", TrustPointReceive);

		RouteNameReceive = Dialoguer.GetGlobalString(2);
		// An empty route keeps the stored one, but the sub-route and the ending clear name below
		// are written even when empty.
		if (RouteNameReceive != string.Empty)
		{
			
			ObscuredPrefs.SetString("RouteName", RouteNameReceive);
			LevelSystem.LevelInstance.RouteName = RouteNameReceive;
		}
		EndingSceneNameReceive = Dialoguer.GetGlobalString(5);
		if (EndingSceneNameReceive != string.Empty)
		{
			
			ObscuredPrefs.SetString("EndingSceneName", EndingSceneNameReceive);
			LevelSystem.LevelInstance.EndingSceneName = EndingSceneNameReceive;
		}
		SubRouteNameReceive = Dialoguer.GetGlobalString(4);
		ObscuredPrefs.SetString("SubRouteName", SubRouteNameReceive);
		LevelSystem.LevelInstance.SubRouteName = SubRouteNameReceive;

		EndingClearNameReceive = Dialoguer.GetGlobalString(6);
		ObscuredPrefs.SetString("EndingClearName", EndingClearNameReceive);
		LevelSystem.LevelInstance.EndingClearCheck = EndingClearNameReceive;
	}

	public void BgmNameSaving()
	{
		ObscuredPrefs.SetString("BGMName", BgmNameReceive);
	}

	// Update is called once per frame
	void Update () {
		DateTime saveTime = new DateTime();
		// If lastMatchTime is missing or unparsable, TryParse leaves DateTime.MinValue, and the
		// huge gap reopens matches at once.
		DateTime.TryParse(ObscuredPrefs.GetString("lastMatchTime"), out saveTime);
		TimeSpan timeDifferences = DateTime.Now - saveTime;
		// Capped at int.MaxValue, since the gap from DateTime.MinValue overflows an int.
		TimeGap = (int)Math.Min(timeDifferences.TotalSeconds, int.MaxValue);
		// Example: a match stored 40 seconds ago gives a TimeGap of 40, which is above 30, so the
		// flag returns to 1. SetPref also updates MatchAvailable, which stops this firing on the
		// next frame.
		if (MatchAvailable == 0 && TimeGap > 30)
		{
			SetPref("MatchAvailables", 1);
		}

		if (AdsAvailable == 0)
		{
			DateTime AdsTime = new DateTime();
			DateTime.TryParse(ObscuredPrefs.GetString("lastAdsTime"), out AdsTime);
			TimeSpan ATimeDifferences = DateTime.Now - AdsTime;

			ATimeGap = (int)ATimeDifferences.TotalSeconds;
			// Example: 125 seconds since the last ad leaves 775, shown as 12:55; {0,2:00} pads
			// each part to two digits.
			RestTimeSetting = 900 - ATimeGap;
			string minutes = string.Format("{0,2:00}", RestTimeSetting / 60);
			string second = string.Format("{0,2:00}", RestTimeSetting % 60);
			AdsRechargeTime.text = minutes + ":" + second;
			if (RestTimeSetting <=0)
			{
				// The int SetPref does not refresh AdsAvailable, so it is set here to end the
				// countdown.
				SetPref("AdsAvailables", 1);
				AdsAvailable = 1;
				AdsAvailableText.gameObject.SetActive(true);
				AdsRechargeTime.gameObject.SetActive(false);
			}
		}
		// TrustCountTemp is reloaded only by Awake and the float SetPref, so a drop in trust
		// reaches this check through them.
		if (TrustCountTemp <= 0 && FireEndingActivate == false)
		{
			FireEndingActivate = true;
			EndingManager.EMInstance.FireEndingOpen();
		}
	}

	private int pEnergyGet;
	private int pMPGet;

	/// <summary>
	/// Adds intValue to the running total for EnergyGet or MPGet; any other stat name is ignored.
	/// </summary>
	public void SetStat(string stat, int intValue = 0) {
		switch (stat){
			case "EnergyGet": 
				pEnergyGet += intValue;
				break;
			case "MPGet":
				pMPGet += intValue;
				break;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
}
