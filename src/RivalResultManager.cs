using UnityEngine;

/// <summary>
/// Both arrays are indexed by MatchEvent.RivalNumber, so they must follow the order of
/// MatchRivalsPrefabs.
/// </summary>
public class RivalResultManager : MonoBehaviour {
	public static RivalResultManager RRMInstance;

	public GameObject[] MatchResultWinPrefabs;
	public GameObject[] MatchResultDefeatPrefabs;


	void Awake() {
		if (RRMInstance == null){
			RRMInstance = this;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
