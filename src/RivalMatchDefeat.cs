using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class RivalMatchDefeat : MonoBehaviour {
	public GameObject MatchPopupWindow;
	public int Trust;

	public void ReturnReward(){
	}

	/// <summary>
	/// Closing the result popup spawns the next rival.
	/// </summary>
	public void MatchResultPopupClose(){
		MatchEvent.MatchInstance.RivalAppearance ();
	}

	void DestroyRivalMatchWin () {
	}

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
