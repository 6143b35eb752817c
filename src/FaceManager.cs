using UnityEngine;

/// <summary>
/// This holds no logic, since both Unity callbacks are empty.
/// </summary>
public class FaceManager : MonoBehaviour {


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
