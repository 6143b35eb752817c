/*
 * Registers a scene-wide instance and keeps the screen awake. It swaps the tutorial button for its
 * panel and back, and opens an exit confirmation on Escape, whose quit button calls
 * Application.Quit.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	public static GameController GCInstance;

	public UISprite TutorialBt;
	public GameObject TutorialCon;

	public GameObject ExitCheckPopup;

	void Awake () {
		if (GCInstance == null){
			GCInstance = this;
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep; //Never sleeps
	}
	public void TutorialOpen(){
		// Hiding the button while the panel is open leaves only one of the two visible.
		TutorialBt.gameObject.SetActive (false);
		TutorialCon.SetActive (true);
	}
	public void TutorialClose(){
		TutorialBt.gameObject.SetActive (true);
		TutorialCon.SetActive (false);
	}
	public void GameExit(){
		Application.Quit ();
	}

	public void ExitCheckPopupClose(){
		ExitCheckPopup.SetActive (false);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			ExitCheckPopup.SetActive(true);
		}
	}

}
