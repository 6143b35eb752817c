/*
 * Holds the current rival's name and match energy cost, which MatchEvent and RivalMatchReady read
 * through the static instance. The menu destroys itself each frame once the ending scene is
 * reached or the massage quest is running.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class RivalMenuCon : MonoBehaviour {
	public static RivalMenuCon RivalMenuInstance;

	public string PfRivalName;
	public int MatchNeedsEnergy;
	public UILabel RivalNameLabel;
	public UILabel MatchNeedsEnergyLavel;

	void Awake () {
		if (RivalMenuInstance == null){
			RivalMenuInstance = this;
		}
	}

	public void DestroyRival() {
		// Clearing the reference lets a later rival menu's Awake register, since Awake assigns
		// only when the reference is null.
		RivalMenuInstance = null;
		Destroy(gameObject);
	}

	// Use this for initialization
	void Start () {
		RivalNameLabel.text = PfRivalName;
		MatchNeedsEnergyLavel.text = MatchNeedsEnergy.ToString ();
	}

	// Update is called once per frame
	void Update () {
		// The strings must match exactly, such as "running" set by MassgaeSystem.
		if (DialogueSystem.DSInstance.EndingSceneCheck == "EndingScene" || EnergySystem.ESInstance.MassageQuestRunCheck == "running") {
			DestroyRival ();
		}
	}

}
