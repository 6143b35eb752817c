/*
 * Handles touches on a massage spot. The first press is only counted. The second press adds energy
 * points, level score and trust to the stored prefs by reading, adding and writing each value. It
 * also plays a sound, a fade and an effect, advances the speech and massage-event counters, and
 * destroys the spot's parent 0.7 seconds later. AlreadyTouch stops further presses in that window
 * from giving a second reward. Update removes the spot at once when the energy system's dialogue
 * flag is set.
 */
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;

public class EnergyObject : MonoBehaviour {

	public static EnergyObject EOInstance;

	public string EnergyTitle;

	public int CurrentEnergyPoint;
	public int GetEnergyPoint;
	public int SumEnergyPoint;

	public float GetLevelScore;
	public float CurrentLevelScore;
	public float SumLevelScore;

	public float CoachTrust;
	private float CurrentTrustCount;
	private float SumTrustCount;

	public GameObject EnergyEffect;
	public float Xposition;
	public float Yposition;

	private bool AlreadyTouch;
	public int TouchCount;

	private TweenAlpha EnergyTweenAlpha;

	void Awake()
	{
		if (EOInstance == null) {EOInstance = this;}
		
		EnergyTweenAlpha = gameObject.GetComponent<TweenAlpha>();
		EnergyTweenAlpha.enabled = false;
		AlreadyTouch = false;
	}

	void OnPress()
	{
		MassageSpotTouch();
	}
		
	public void MassageSpotTouch()
	{
		// TouchCount starts at 0, so the first press only raises it to 1 and the second press is
		// the first to reach the reward branch.
		if(TouchCount < 1) 
		{
			TouchCount++;
		}

		else if(!AlreadyTouch)
		{
			AlreadyTouch = true;
			EnergySystem.ESInstance.NowEnergys--;
			SoundManager.SMInstance.EnergyGetSoundPlay();
			EnergyTweenAlpha.gameObject.SetActive(true);
			EnergyTweenAlpha.enabled = true;
			EnergyTweenAlpha.Play();

			CurrentEnergyPoint = ObscuredPrefs.GetInt ("EnergyPoints");
			SumEnergyPoint = CurrentEnergyPoint + GetEnergyPoint;
			StatTracker.StatInstance.SetPref ("EnergyPoints", SumEnergyPoint);

			CurrentLevelScore = ObscuredPrefs.GetFloat ("NowLevelScore");
			SumLevelScore = CurrentLevelScore + GetLevelScore;
			LevelSystem.LevelInstance.SetPrefLevelScore ("NowLevelScore", SumLevelScore);

			CurrentTrustCount = ObscuredPrefs.GetFloat ("TrustCounts");
			SumTrustCount = CurrentTrustCount + CoachTrust;
			StatTracker.StatInstance.SetPref ("TrustCounts", SumTrustCount);
			
			GameObject EnergyEffect2 = NGUITools.AddChild(gameObject, EnergyEffect);

			Vector3 tempPos = Vector3.zero;
			// The effect is placed 190 units to the right of and 250 units below the spot's local
			// position.
			tempPos.x = gameObject.transform.localPosition.x + 190f;
			tempPos.y = gameObject.transform.localPosition.y - 250f;
			EnergyEffect2.transform.localPosition = tempPos;

			// Each reward adds to the random-line count. When the count equals the target chosen
			// by SpeechSystem, a line is attempted instead of counting.
			if(SpeechSystem.SpeechInstance.RandomMentCount == SpeechSystem.SpeechInstance.RandomMentShakeNum)
			{SpeechSystem.SpeechInstance.RandomMentRun();}
			else {SpeechSystem.SpeechInstance.RandomMentCount++;}

			if(LevelSystem.LevelInstance.EndingSceneName != "suaending")
			{
				// For example, with MassageSettingNum 5 the count rises from 0 to 4 over four
				// qualifying touches, and the next touch resets it and starts the massage event.
				if(EnergySystem.ESInstance.MassageActivationNum >= EnergySystem.ESInstance.MassageSettingNum -1)
				{
					EnergySystem.ESInstance.MassageActivationNum = 0;
					EnergySystem.ESInstance.MassageEventObjct.SetActive(true);
					MassgaeSystem.MSInstance.MassageEventStart();
				}
		
				else 
				{
					// The count only grows while the level score is more than 1 below its maximum.
					if(LevelSystem.LevelInstance.MaxLevelScoreTemp- LevelSystem.LevelInstance.NowLevelScoreTemp > 1)
					{
						EnergySystem.ESInstance.MassageActivationNum++;
						EnergySystem.ESInstance.NowMassageCount.text = EnergySystem.ESInstance.MassageActivationNum.ToString();
					}
				}
			}
		
			Destroy(gameObject.transform.parent.gameObject, 0.7f);	
		}
	}

	void DestroyThisEnergy()
	{
		Destroy (gameObject.transform.parent.gameObject);
	}
		
	// Use this for initialization
	void Start ()
	{
		TouchCount = 0;
	}
		
	// Update is called once per frame
	void Update () 
	{
		if(EnergySystem.ESInstance.DialogueCheckES)
		{
			DestroyThisEnergy();
		}
	}
}
