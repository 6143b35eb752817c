/*
 * Runs a timed tap mini-game that is started from outside through MassageEventStart. That call
 * hides other UI, marks the quest "running" and sets EnergySystem.DialogueCheckES to pause energy
 * spawns. A three-second ready popup then launches a ten-second countdown. Taps through
 * MassageTouchCount reduce a random target. Reaching it clears the quest and adds 50 energy
 * points; running out of time fails it. Two seconds after either result, MassageEventEnding
 * restores the UI, resets EnergySystem's counters, spawns one rival and shows a full-screen ad.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class MassgaeSystem : MonoBehaviour {
	public static MassgaeSystem MSInstance;

	private float TimeRemainingNum;
	private int TouchRemainingNum;
	public UILabel TimeRLabel;
	public UILabel TouchRLabel;
	public GameObject ReadyPopUp;
	public UISprite ReadyBG;
	public UISprite StartBG;
	public GameObject ClearPopUp;
	public GameObject FailPopUp;
	public UISprite YoonsulMassageFace;
	int YoonsulFace;
	bool MassageStartCheck;

	int CheckNowEnergyPoint;
	int EnergyPointAfterMassage;

	public GameObject MassageTouchEffect;
	public Vector2 touchpos;

	int CheckRivalAppear;

	AdmobManager admobManagerScript;

	void Awake () {
		if (MSInstance == null){
			MSInstance = this;
		}

		// Needs an object named "AdmobManager" present when Awake runs; otherwise GetComponent is
		// called on null.
		admobManagerScript = GameObject.Find ("AdmobManager").GetComponent<AdmobManager>();
	}

	public void MassageEventStart(){
		GameController.GCInstance.TutorialBt.gameObject.SetActive (false);
		EnergySystem.ESInstance.MassageCountUi.SetActive (false);

		SoundManager.SMInstance.MassageQuestBgm ();
		EndingManager.EMInstance.ClearGameUIForMassage ();

		EnergySystem.ESInstance.MassageQuestRunCheck = "running";
		EnergySystem.ESInstance.DialogueCheckES = true;

		ResetMassageMission ();
		StartCoroutine("ReadyToPlay");

		// The clear reward is added to this snapshot, not to a value read again when the quest
		// ends.
		CheckNowEnergyPoint = ObscuredPrefs.GetInt ("EnergyPoints");

		admobManagerScript.ReloadAdmob ();
	}

	public void ResetMassageMission(){
		LevelSystem.LevelInstance.YoonsulFaceRefresh ();

		MassageStartCheck = false;
		// Integer bounds exclude the maximum: face 1 to 3, touches 30 to 59.
		YoonsulFace = Random.Range(1, 4);
		TimeRemainingNum = 10f;
		// "{0:f0}" prints with no decimals, so 10f shows as "10".
		TimeRLabel.text = string.Format("{0:f0}",TimeRemainingNum);
		TouchRemainingNum = Random.Range(30, 60);
		TouchRLabel.text = TouchRemainingNum.ToString();
	}
	public IEnumerator ReadyToPlay(){
		ReadyPopUp.SetActive (true);
		ReadyBG.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		ReadyBG.gameObject.SetActive(false);
		yield return new WaitForSeconds(1);
		StartCoroutine("MassageEventTime");
		ReadyPopUp.SetActive (false);
		// Set only after the three-second ready phase, so taps before the countdown starts do
		// nothing.
		MassageStartCheck = true;
		StopCoroutine("ReadyToPlay");
	}

	public IEnumerator MassageEventTime() {
		if (YoonsulFace == 1) {
			YoonsulMassageFace.spriteName = "ysaang";
			YoonsulMassageFace.MakePixelPerfect();		
		} else if (YoonsulFace == 2) {
			YoonsulMassageFace.spriteName = "ysbuku";
			YoonsulMassageFace.MakePixelPerfect();
		} else if (YoonsulFace == 3) {
			YoonsulMassageFace.spriteName = "ysaang2";
			YoonsulMassageFace.MakePixelPerfect();
		} else {
			YoonsulMassageFace.spriteName = "ysaang";
			YoonsulMassageFace.MakePixelPerfect();
		}

		if (TimeRemainingNum > 0f) {
			// Always runs ten one-second steps, taking 10 down to 0. Failure is then reported
			// unless a clear stopped this coroutine first.
			for (int i = 0; i < 10; i++) {
				yield return new WaitForSeconds (1);
				TimeRemainingNum = TimeRemainingNum - 1.0f;
				TimeRLabel.text = string.Format ("{0:f0}", TimeRemainingNum);
			}
		}
		StopCoroutine ("MassageEventTime");
		MassageStartCheck = false;
		MassageEventResult ("Failure");
	}

	public void MassageTouchCount(){

		// A target of 30 takes 29 decrementing taps down to 1; the 30th tap falls to the branch
		// below and clears.
		if (TouchRemainingNum >= 2 && MassageStartCheck) {
			SoundManager.SMInstance.MassageTouchSoundPlay ();
			TouchRemainingNum = TouchRemainingNum - 1;
			TouchRLabel.text = TouchRemainingNum.ToString();

			GameObject DrawObject = NGUITools.AddChild(gameObject, MassageTouchEffect);
			Vector3 DPos = Vector3.zero;
			DPos.x = gameObject.transform.localPosition.x ;
			DPos.y = gameObject.transform.localPosition.y;
			DrawObject.transform.localPosition = DPos;

			if (Input.touchCount >= 1) {
				touchpos = Input.GetTouch(0).position;
				Debug.Log("touchpos : " +touchpos);
			}
		} else if (TouchRemainingNum <= 1 && MassageStartCheck) {
			TouchRemainingNum = 0;
			TouchRLabel.text = TouchRemainingNum.ToString();
			// Stopping the countdown here keeps it from also reporting failure after a clear.
			StopCoroutine("MassageEventTime");
			MassageStartCheck = false;
			MassageEventResult ("Clear");
		}
	}

	void MassageEventResult(string QuestResult){
		SoundManager.SMInstance.BgmStopAction ();
		SoundManager.SMInstance.MassageEndSoundPlay ();

		if (QuestResult == "Clear") {
			ClearPopUp.SetActive (true);
			// For example, 120 saved points become 170.
			EnergyPointAfterMassage = CheckNowEnergyPoint + 50;
			StatTracker.StatInstance.SetPref ("EnergyPoints", EnergyPointAfterMassage);
		} else if (QuestResult == "Failure") {
			FailPopUp.SetActive (true);
		}
		// Resetting to 0 lets MassageEventEnding spawn one rival for this result.
		CheckRivalAppear = 0;
		// The two-second delay leaves the clear or fail popup on screen before the UI is restored.
		Invoke("MassageEventEnding", 2.0f);
	}

	void MassageEventEnding(){
		GameController.GCInstance.TutorialBt.gameObject.SetActive (true);
		EnergySystem.ESInstance.MassageQuestRunCheck = "stoping";

		if (CheckRivalAppear == 0) {//to prevent double appearance rivals
			MatchEvent.MatchInstance.RivalAppearance ();
			CheckRivalAppear = 1;
		}
		SoundManager.SMInstance.RefreshBgm ();
		ResetMassageMission ();
		EnergySystem.ESInstance.MassageActivationNum = 0;
		EnergySystem.ESInstance.NowMassageCount.text = EnergySystem.ESInstance.MassageActivationNum.ToString();
		ClearPopUp.SetActive (false);
		FailPopUp.SetActive (false);
		EnergySystem.ESInstance.DialogueCheckES = false;
		// Together with clearing DialogueCheckES, this lets the next six-second poll in
		// EnergySystem start a fresh batch.
		EnergySystem.ESInstance.NowEnergys = 0;
		EnergySystem.ESInstance.MassageEventObjct.SetActive (false);
		EnergySystem.ESInstance.MasssageSetRandom ();
		EnergySystem.ESInstance.MassageCountUi.SetActive (true);
		EndingManager.EMInstance.AppearGameUIForMassage ();

		admobManagerScript.ShowAdmobFull ();

	}

	public void CountUiAppear(){
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
