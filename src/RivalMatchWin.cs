/*
 * Shows a match result's rewards and applies them when dismissed. Start displays the level points
 * as a truncated integer and the coach trust. ReturnReward adds PlusLevelScore to the saved level
 * score only when MatchEvent recorded "win". Both handlers add CoachTrust to the saved trust. Both
 * then destroy the rival menu and this popup, hide "MatchPopup" and spawn a new rival.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class RivalMatchWin : MonoBehaviour {
	public GameObject MatchPopupWindow;
	public float PlusLevelScore;
	public float CoachTrust;
	int transPoint;
	float CurrentLevelScore;
	float SumLevelScore;
	float CurrentTrustCount;
	float SumTrustCount;
	public UILabel AddLevelPoint;
	public UILabel AddCoachPoint;

	void ReturnReward(){
		SoundManager.SMInstance.ButtonClickSoundPlay ();
		SoundManager.SMInstance.RefreshBgm ();

		if (MatchEvent.MatchInstance.MatchResultText == "win") {
			CurrentLevelScore = ObscuredPrefs.GetFloat ("NowLevelScore");
			// A saved 12.5 plus 5 gives 17.5.
			SumLevelScore = CurrentLevelScore + PlusLevelScore;
			LevelSystem.LevelInstance.SetPrefLevelScore ("NowLevelScore", SumLevelScore);
		}

		CurrentTrustCount = ObscuredPrefs.GetFloat ("TrustCounts");
		// Trust is added regardless of the result text.
		SumTrustCount = CurrentTrustCount + CoachTrust;
		StatTracker.StatInstance.SetPref ("TrustCounts", SumTrustCount);

		Debug.Log ("현재의 코치 신뢰도 :" +CurrentTrustCount);
		Debug.Log ("반영할 코치 신뢰도 :" +CoachTrust);
		Debug.Log ("합산된 코치 신뢰도 :" +SumTrustCount);


		RivalMenuCon.RivalMenuInstance.DestroyRival ();
		DestroyRivalMatchWin ();
		// The popup must be found while still active and only then deactivated.
		MatchPopupWindow = GameObject.Find ("MatchPopup");
		MatchPopupWindow.SetActive (false);

		MatchEvent.MatchInstance.RivalAppearance ();
	}

	void DefeatReturnReward(){
		SoundManager.SMInstance.ButtonClickSoundPlay ();
		SoundManager.SMInstance.RefreshBgm ();
		CurrentTrustCount = ObscuredPrefs.GetFloat ("TrustCounts");
		SumTrustCount = CurrentTrustCount + CoachTrust;
		StatTracker.StatInstance.SetPref ("TrustCounts", SumTrustCount);
		Debug.Log ("현재의 코치 신뢰도 :" +CurrentTrustCount);
		Debug.Log ("반영할 코치 신뢰도 :" +CoachTrust);
		Debug.Log ("합산된 코치 신뢰도 :" +SumTrustCount);

		RivalMenuCon.RivalMenuInstance.DestroyRival ();
		DestroyRivalMatchWin ();
		MatchPopupWindow = GameObject.Find ("MatchPopup");
		MatchPopupWindow.SetActive (false);

		MatchEvent.MatchInstance.RivalAppearance ();
	}

	void DestroyRivalMatchWin () {
		Destroy(gameObject);
	}

	// Use this for initialization
	void Start () {
		// The cast truncates, so 4.9 shows as "4".
		transPoint = (int)PlusLevelScore;
		AddLevelPoint.text = transPoint.ToString();
		AddCoachPoint.text = CoachTrust.ToString();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
