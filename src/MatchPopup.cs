/*
 * Keeps a static handle to the first instance and, on request, adds the rival-ready prefab picked
 * by the match's rival number under the "MatchPopup" object at a fixed local position.
 */
using UnityEngine;

public class MatchPopup : MonoBehaviour {
	public static MatchPopup MatchPopupInstance;
	public GameObject[] RivalReadyPrefabs;
	public GameObject SwimAnimation;

	void Awake () {
		// Later instances leave the stored handle unchanged.
		if (MatchPopupInstance == null) {
				MatchPopupInstance = this;
		}
	}

	public void RivalReadyAppearance() {
		// RivalNumber must be a valid index into RivalReadyPrefabs.
		GameObject RR = NGUITools.AddChild (GameObject.Find ("MatchPopup"), RivalReadyPrefabs [MatchEvent.MatchInstance.RivalNumber]);
		Vector3 newPos = Vector3.zero;
		newPos.x = -109f;
		newPos.y = 34f;
		RR.transform.localPosition = newPos;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
