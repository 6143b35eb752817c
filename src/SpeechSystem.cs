/*
 * Shows short character lines in a speech bubble, read from a JSON TextAsset with LitJson. Each
 * coroutine picks a random entry from a named array and sets the label; angry and random lines
 * also set the face sprite. It then shows the bubble for a few seconds and hides it again. While a
 * line is showing, NowSpeaking makes any new request do nothing. Random lines fire after a
 * randomly chosen number of counted touches, and angry lines fire on every third AngryPointCheck
 * call.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class SpeechSystem : MonoBehaviour {

	public static SpeechSystem SpeechInstance;

	public GameObject SpeechBubble;
	public TextAsset jsonData;
	public UILabel CharacterMent;
	public UISprite YoonsulFace;
	public int AngryPoint;
	private string AngryMentRouteName;
	public bool NowSpeaking;
	public int RandomMentCount;
	public int RandomMentShakeNum;
	private string RandomMentRouteName;
	
	private string MentArrayText;
	private string MentYoonsulSprite;

	void Awake()
	{
		if (SpeechInstance == null)
		{
			SpeechInstance = this;
		}
	}

	// Use this for initialization
	void Start ()
	{
		RandomMentNumRange();
	}

	public void AngryPointCheck()
	{
		// AngryPoint goes 0, 1, 2 over the first two calls. On the third call, with AngryPoint at
		// 2, the angry line starts, and it resets AngryPoint to 0 only if the bubble was free.
		if(AngryPoint<2) {AngryPoint++;}
		else{AngryMentRun();}
	}
	
	public void AngryMentRun()
	{
		// Angry lines are not shown on SuaRoute.
		if(LevelSystem.LevelInstance.RouteName != "SuaRoute"){StartCoroutine("AngryMent");}
	}
	
	public IEnumerator AngryMent()
	{
		if(!NowSpeaking)
		{
			var getData = JsonMapper.ToObject(jsonData.text);

			// Level bands map to arrays: below 6 uses lvl1, 6 to 10 uses lvl6, 11 to 15 uses lvl11
			// and 16 to 20 uses lvl16. Only from level 21 does the route choose between the
			// HappyRoute and JinsangRoute arrays.
			if(LevelSystem.LevelInstance.userLevel < 6) {AngryMentRouteName = "AngryMent_lvl1";}
			else if(LevelSystem.LevelInstance.userLevel >= 6 && LevelSystem.LevelInstance.userLevel < 11) {AngryMentRouteName = "AngryMent_lvl6";}
			else if(LevelSystem.LevelInstance.userLevel >= 11 && LevelSystem.LevelInstance.userLevel < 16) {AngryMentRouteName = "AngryMent_lvl11";}
			else if(LevelSystem.LevelInstance.userLevel >= 16 && LevelSystem.LevelInstance.userLevel < 21) {AngryMentRouteName = "AngryMent_lvl16";}			

			else if(LevelSystem.LevelInstance.RouteName == "HappyRoute") {AngryMentRouteName = "AngryMent_HappyRoute";}
			else if(LevelSystem.LevelInstance.RouteName == "JinsangRoute") {AngryMentRouteName = "AngryMent_JinsangRoute";}
			
			// The int version of Random.Range excludes its upper bound, so ix always falls between
			// 0 and Count minus 1.
			var ix = Random.Range(0, getData[AngryMentRouteName].Count);
			MentArrayText = getData[AngryMentRouteName][ix]["ment"].ToString();

			MentYoonsulSprite = getData[AngryMentRouteName][ix]["face"].ToString();

			CharacterMent.text = MentArrayText;
			SpeechBubble.SetActive(true);
			NowSpeaking = true;
			YoonsulFace.spriteName = MentYoonsulSprite;
			YoonsulFace.MakePixelPerfect();

			// Only angry lines make the device vibrate.
			Handheld.Vibrate();


			// Choosing a new random-line target here also resets the random-line count, so an
			// angry line delays the next random line.
			RandomMentNumRange();
			
			yield return new WaitForSeconds(3.0f);
			// Once the 3 second display ends, control of the face passes back to LevelSystem.
			LevelSystem.LevelInstance.YoonsulFaceRefresh();
			SpeechBubble.SetActive(false);
			NowSpeaking = false;

			AngryPoint = 0;
		}
	}
	
	private void RandomMentNumRange()
	{
		// The int overload gives a target from 8 to 19, which EnergyObject compares against
		// RandomMentCount.
		RandomMentShakeNum = Random.Range(8,20);
		RandomMentCount = 0;
	}
	
	public void RandomMentRun()
	{
		// Random lines are skipped on SuaRoute and on JinsangRoute.
		if(LevelSystem.LevelInstance.RouteName != "SuaRoute" && LevelSystem.LevelInstance.RouteName != "JinsangRoute"){StartCoroutine("RandomMent");}
	}

	public IEnumerator RandomMent()
	{
		if(!NowSpeaking)
		{
			var getData = JsonMapper.ToObject(jsonData.text);
			
			if(LevelSystem.LevelInstance.userLevel < 6) {RandomMentRouteName = "RandomMent1";}
			else if(LevelSystem.LevelInstance.userLevel >= 6 && LevelSystem.LevelInstance.userLevel < 11) {RandomMentRouteName = "RandomMent2";}
			else if(LevelSystem.LevelInstance.userLevel >= 11 && LevelSystem.LevelInstance.userLevel < 16) {RandomMentRouteName = "RandomMent3";}
			else if(LevelSystem.LevelInstance.userLevel >= 16 && LevelSystem.LevelInstance.userLevel < 21) {RandomMentRouteName = "RandomMent4";}			

			else if(LevelSystem.LevelInstance.RouteName == "HappyRoute") {RandomMentRouteName = "RandomMent_HappyRoute";}
			else if(LevelSystem.LevelInstance.RouteName == "JinsangRoute") {RandomMentRouteName = "RandomMent_JinsangRoute";}
			
			var ix = Random.Range(0, getData[RandomMentRouteName].Count);

			MentArrayText = getData[RandomMentRouteName][ix]["ment"].ToString();

			MentYoonsulSprite = getData[RandomMentRouteName][ix]["face"].ToString();

			CharacterMent.text = MentArrayText;
			SpeechBubble.SetActive(true);
			NowSpeaking = true;
			YoonsulFace.spriteName = MentYoonsulSprite;
			YoonsulFace.MakePixelPerfect();

			RandomMentNumRange();
			
			yield return new WaitForSeconds(3.0f);
			LevelSystem.LevelInstance.YoonsulFaceRefresh();
			SpeechBubble.SetActive(false);
			NowSpeaking = false;
		}
	}

	public void CommonSpeechRun()
	{
		StartCoroutine("CommonSpeech");
	}
	
	public IEnumerator CommonSpeech()
	{
		if(!NowSpeaking)
		{
			var getData = JsonMapper.ToObject(jsonData.text);
			
			var ix = Random.Range(0, getData["CommonSpeech"].Count);
			// Common speech entries are read with the key "Speech", while the other arrays use
			// "ment". This line leaves the face unchanged.
			string ArrayText = getData["CommonSpeech"][ix]["Speech"].ToString();
			
			CharacterMent.text = ArrayText;
			SpeechBubble.SetActive(true);
			NowSpeaking = true;

			yield return new WaitForSeconds(3.0f);
			SpeechBubble.SetActive(false);
			NowSpeaking = false;
		}
	}

	public void LevelupMentRun()
	{
		StartCoroutine("LevelupMent");
	}

	public IEnumerator LevelupMent()
	{
		if(!NowSpeaking)
		{
			var getData = JsonMapper.ToObject(jsonData.text);
			
			var ix = Random.Range(0, getData["LevelupMent"].Count);
			string ArrayText = getData["LevelupMent"][ix]["ment"].ToString();
			
			CharacterMent.text = ArrayText;
			SpeechBubble.SetActive(true);
			NowSpeaking = true;

			// Level-up lines stay on screen for 5 seconds instead of 3.
			yield return new WaitForSeconds(5.0f);
			SpeechBubble.SetActive(false);
			NowSpeaking = false;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
