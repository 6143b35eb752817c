using UnityEngine;

/// <summary>
/// Empty MonoBehaviour with no logic yet.
/// </summary>
public class AchimentSystem : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
