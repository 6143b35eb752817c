/*
 * Drives one rival's pre-match popup. Start shows the title and the energy cost taken from
 * RivalMenuCon. MatchPlay plays a two-second swim animation. The first time a match is still
 * available, it deducts energy and one match, draws win or defeat from NPC_reaction weights, and
 * replaces this popup with the matching result prefab. PaidedEnergy blocks a second charge.
 * MatchPopupClose destroys the rival menu and this object, hides "MatchPopup" and spawns a new
 * rival.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class RivalMatchReady : MonoBehaviour {
	public static RivalMatchReady RivalReadypInstance;

	public GameObject MatchPopupWindow;
	public string PopupTitle;
	public int MatchNeedsEnergyPopup;
	public UILabel PopTitleLabel;
	public UILabel EnergyPopupLavel;
	bool PaidedEnergy;
	int PaidEnergyScore;

	/// <summary>
	/// Relative weights: index 0 leads to a win, index 1 to a defeat. They need not sum to 1.
	/// </summary>
	public float[] NPC_reaction = new float[2];

	int CurrentMatchAvailables;
	int SumMatchAvailables;

	void Awake () {
		if (RivalReadypInstance == null){
			RivalReadypInstance = this;
		}
	}

	/// <summary>
	/// Walks the weights subtracting each from a random point. For {0.7, 0.3}, 0.5 returns 0; 0.85
	/// becomes 0.15 after the first and returns 1.
	/// </summary>
	public int Choose (float[] probs) {
		float total = 0;

		foreach (float elem in probs) {
			total += elem;
		}

		float randomPoint = Random.value * total;

		for (int i= 0; i < probs.Length; i++) {
			if (randomPoint < probs[i])
				return i;
			else
				randomPoint -= probs[i];
		}
		// Reached when the point equals the total, since Random.value can be 1.
		return probs.Length - 1;
	}

	void MatchResult(int act_num) {
		// Destroy takes effect at frame end, so the result spawning below still runs. It also
		// clears the static instance.
		DestroyRivalReady ();

		if (act_num == 0) {
			MatchResultWin();
		} else if (act_num == 1) {
			MatchResultDefeat();
		}
	}

	void MatchResultWin(){
		SoundManager.SMInstance.MatchWinSoundPlay ();
		MatchEvent.MatchInstance.MatchResultText = "win";

		// The result prefab arrays must follow the same order as MatchEvent's rival prefabs,
		// because RivalNumber indexes both.
		GameObject matchRivalWin = NGUITools.AddChild(GameObject.Find("MatchPopup"), RivalResultManager.RRMInstance.MatchResultWinPrefabs [MatchEvent.MatchInstance.RivalNumber]);
		Vector3 WinRPos = Vector3.zero;
		WinRPos.x = -109f;
		WinRPos.y = 34f;
		matchRivalWin.transform.localPosition = WinRPos;

		EffectSystem.EFInstance.MatchWinEffectSpawn ();
	}

	void MatchResultDefeat(){
		SoundManager.SMInstance.MatchDefeatSoundPlay ();
		MatchEvent.MatchInstance.MatchResultText = "defeat";
		GameObject matchRivalDefeat = NGUITools.AddChild(GameObject.Find("MatchPopup"), RivalResultManager.RRMInstance.MatchResultDefeatPrefabs [MatchEvent.MatchInstance.RivalNumber]);
		Vector3 DefeatRPos = Vector3.zero;
		DefeatRPos.x = -109f;
		DefeatRPos.y = 34f;
		matchRivalDefeat.transform.localPosition = DefeatRPos;

		EffectSystem.EFInstance.MatchDefeatEffectSpawn ();
	}

	void MatchEffectDestroy(){
	}

	public void MatchPlay(){
		SoundManager.SMInstance.ButtonClickSoundPlay ();

		StartCoroutine ("MatchPlaying");

	}

	public IEnumerator MatchPlaying(){
		MatchPopup.MatchPopupInstance.SwimAnimation.SetActive (true);
		SoundManager.SMInstance.MatchSoundStart ();
		yield return new WaitForSeconds(2);
		MatchPopup.MatchPopupInstance.SwimAnimation.SetActive (false);

		if (PaidedEnergy == false && StatTracker.StatInstance.MatchAvailable > 0) {	
			// Energy 100 with a cost of 30 saves 70.
			PaidEnergyScore = StatTracker.StatInstance.EnergyScoreTemp - RivalMenuCon.RivalMenuInstance.MatchNeedsEnergy;
			StatTracker.StatInstance.SetPref ("EnergyPoints", PaidEnergyScore);
			PaidedEnergy = true;

			CurrentMatchAvailables = ObscuredPrefs.GetInt ("MatchAvailables");
			// Uses the saved count rather than StatTracker's copy; 3 becomes 2.
			SumMatchAvailables = CurrentMatchAvailables - 1;
			StatTracker.StatInstance.SetPref ("MatchAvailables", SumMatchAvailables);

			int react = Choose (NPC_reaction);
			MatchResult (react);
		}

		if (SumMatchAvailables == 0) {
			// Records the time the last available match was used.
			ObscuredPrefs.SetString ("lastMatchTime", System.DateTime.Now.ToString ());
		}
	}
	public void MatchPopupClose(){
		SoundManager.SMInstance.ButtonClickSoundPlay ();
		RivalMenuCon.RivalMenuInstance.DestroyRival ();
		DestroyRivalReady ();
		// Find only locates the popup while it is active, so it must be found before it is hidden.
		MatchPopupWindow = GameObject.Find ("MatchPopup");
		MatchPopupWindow.SetActive (false);
		PaidedEnergy = false;

		MatchEvent.MatchInstance.RivalAppearance ();
	}
	public void DestroyRivalReady() {
		// Nulling first lets the next popup's Awake register as the instance.
		RivalReadypInstance = null;
		Destroy(gameObject);
	}
	// Use this for initialization
	void Start () {
		PopTitleLabel.text = PopupTitle;
		MatchNeedsEnergyPopup = RivalMenuCon.RivalMenuInstance.MatchNeedsEnergy;
		EnergyPopupLavel.text = MatchNeedsEnergyPopup.ToString ();
	}

	// Update is called once per frame
	void Update () {
		
	}

}
