/*
 * Keeps the rival shown on the main screen and gates opening a match. RivalAppearance reloads the
 * unlocked rival count, picks a random index and stores it in RivalNumber. RivalMatchReady uses
 * that index to choose win or defeat prefabs. MatchPopupOpen compares StatTracker's energy and
 * remaining matches with the current RivalMenuCon's cost.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class MatchEvent : MonoBehaviour {
	public static MatchEvent MatchInstance;

	public GameObject MatchPopupWindow;
	public GameObject[] MatchRivalsPrefabs;

	public int RivalNumber;
	public int RivalGetNum;
	int RivalGetNumLoad;

	int TimeGap;
	string LastMatch;

	public GameObject MessagePopupWindow;
	public UILabel MessageText;

	public string MatchResultText;

	void Awake () {
		if (MatchInstance == null){
			MatchInstance = this;
		}

		RivalGetNumLoad = ObscuredPrefs.GetInt("RivalGetNums");
		RivalGetNum = RivalGetNumLoad;
		ObscuredPrefs.SetInt ("RivalGetNums", RivalGetNumLoad);

		RivalAppearance ();
	}

	public void MatchPopupOpen(){
		SoundManager.SMInstance.ButtonClickSoundPlay ();
		// Both conditions must hold to open. If no matches remain, that message wins even when
		// energy is also short.
		if (RivalMenuCon.RivalMenuInstance.MatchNeedsEnergy <= StatTracker.StatInstance.EnergyScoreTemp && StatTracker.StatInstance.MatchAvailable > 0) {
				MatchPopupWindow.SetActive (true);
				MatchPopup.MatchPopupInstance.RivalReadyAppearance ();
		} else if (StatTracker.StatInstance.MatchAvailable == 0) {
			MessageText.text = "The lack of opportunity to match.\nPlease wait until the charging.";
			MessagePopupWindow.SetActive (true);
		} else if (RivalMenuCon.RivalMenuInstance.MatchNeedsEnergy > StatTracker.StatInstance.EnergyScoreTemp) {
			MessageText.text = "The energy shortage.\nFor more charged energy.";
			MessagePopupWindow.SetActive (true);
		}
	}
		
	public void RivalAppearance(){
		// Read again on every call, so rivals unlocked since Awake can appear.
		RivalGetNumLoad = ObscuredPrefs.GetInt("RivalGetNums");
		RivalGetNum = RivalGetNumLoad;

		// With RivalGetNum 3, the index is 0, 1 or 2.
		int prefabsNum = Random.Range (0, RivalGetNum);
		RivalNumber = prefabsNum;
		GameObject matchRivalAppearance = NGUITools.AddChild(GameObject.Find("Camera"), MatchRivalsPrefabs [prefabsNum]);
		Vector3 MRPos = Vector3.zero;
		MRPos.x = 0f;
		MRPos.y = 85f;
		matchRivalAppearance.transform.localPosition = MRPos;
	}

	void TimeCalculate(){
		System.DateTime dt = new System.DateTime ();

		// On a failed parse TryParse leaves dt as DateTime.MinValue, which makes the gap very
		// large.
		System.DateTime.TryParse (ObscuredPrefs.GetString("MatchPlayedTime"), out dt);
		System.TimeSpan diff = (System.DateTime.Now - dt);
		// The cast truncates: 90.7 minutes becomes 90.
		TimeGap = (int)diff.TotalMinutes;
		Debug.Log (TimeGap);
	}

	public void MessagePopupClose(){
		SoundManager.SMInstance.ButtonClickSoundPlay ();
		MessagePopupWindow.SetActive (false);
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
