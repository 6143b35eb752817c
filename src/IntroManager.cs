/*
 * Runs the intro screen. Awake shows the logo sprite and the play button and hides the loading
 * animation. Pressing play reverses that, plays a click on the intro audio source and starts a
 * coroutine that loads the play scene asynchronously.
 */
using UnityEngine;
using System.Collections;

public class IntroManager : MonoBehaviour
{
	public UISprite RaldavoCI;
	public GameObject GoToPlaySceneBt;
	public UISprite LoadingAni;
	public AudioClip IntroButtonClick;
	public AudioClip IntroSwimSound;
	public AudioSource IntroSceneSound;

	public void GoToPlayScene()
	{
		RaldavoCI.gameObject.SetActive(false);
		GoToPlaySceneBt.SetActive(false);
		LoadingAni.gameObject.SetActive(true);
		IntroButtonSoundPlay();
		// Because the coroutine is started by its name as a string, renaming PreloadingScene is
		// not caught at compile time.
		StartCoroutine("PreloadingScene");
	}

	IEnumerator PreloadingScene()
	{
		AsyncOperation async = Application.LoadLevelAsync("myCoach_playScene");
		yield return async;
		// Once the asynchronous load reports that it is done, SceneMovingAction issues a
		// synchronous load of the same scene name, so the two names have to match.
		SceneMovingAction();
	}

	void SceneMovingAction()
	{
		Application.LoadLevel("myCoach_playScene");
	}

	private void IntroButtonSoundPlay()
	{
		IntroSceneSound.PlayOneShot(IntroButtonClick);
	}

	public void GameReplay()
	{

	}


	void Awake()
	{
		RaldavoCI.gameObject.SetActive(true);
		GoToPlaySceneBt.SetActive(true);
		LoadingAni.gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
