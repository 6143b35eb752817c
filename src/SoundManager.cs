/*
 * A single shared manager plays short effects with PlayOneShot on PlaySceneSound and plays
 * background music on the AudioSource of its own GameObject. The music is chosen by name in
 * BgmChanger, and that name is handed to StatTracker to be saved. At Start the name stored under
 * BGMName is read back and replayed. Match, massage and fire-ending music skip that saving, so a
 * later RefreshBgm goes back to the last route track.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// Only the first instance to wake is stored here. PurchasePopup and IapManager call through
	/// this reference.
	/// </summary>
	public static SoundManager SMInstance;

	public AudioClip EnergyGetSound;
	public AudioClip ButtonClickSound;
	public AudioClip ClothChangeSound;

	public AudioClip BGM_BasicRoute;
	public AudioClip BGM_HappyRoute;
	public AudioClip BGM_HappyEnding;
	public AudioClip BGM_SuaRoute;
	public AudioClip BGM_SuaEnding;
	public AudioClip BGM_JinsangRoute;
	public AudioClip BGM_JinsangEnding;
	public AudioClip BGM_FireEnding;
	public AudioClip BGM_Swimming;
	public AudioClip MatchWinSound;
	public AudioClip MatchDefeatSound;
	public AudioClip BGM_MassageQuest;
	public AudioClip MassageEndSound;
	public AudioClip MassageTouchSound;

	/// <summary>
	/// PlayOneShot on this source leaves its clip property unchanged, so the effects play over the
	/// background music without replacing the music clip.
	/// </summary>
	public AudioSource PlaySceneSound;

	string NowBgmName;

	public void EnergyGetSoundPlay()
	{
		PlaySceneSound.PlayOneShot(EnergyGetSound);
	}

	public void ButtonClickSoundPlay()
	{
		PlaySceneSound.PlayOneShot(ButtonClickSound);
	}

	public void ClothChangeSoundPlay()
	{
		PlaySceneSound.PlayOneShot(ClothChangeSound);
	}

	public void MatchWinSoundPlay()
	{
		PlaySceneSound.PlayOneShot(MatchWinSound);
	}

	public void MatchDefeatSoundPlay()
	{
		PlaySceneSound.PlayOneShot(MatchDefeatSound);
	}

	public void MassageEndSoundPlay()
	{
		PlaySceneSound.PlayOneShot(MassageEndSound);
	}

	public void MassageTouchSoundPlay()
	{
		PlaySceneSound.PlayOneShot(MassageTouchSound);
	}
	void Awake()
	{
		if (SMInstance == null)
		{

			SMInstance = this;
		}

	}
	/// <summary>
	/// The Jinsang clips are chosen by the names JingsangRoute and JingsangEnding, so callers have
	/// to pass those spellings. A name with no matching branch leaves the current music playing.
	/// </summary>
	public void BgmChanger(string ReceiveBgmName)
	{
		if (ReceiveBgmName == "BasicRoute")
		{
			GetComponent<AudioSource>().clip = BGM_BasicRoute;
			GetComponent<AudioSource>().Play();
		}
		else if (ReceiveBgmName == "HappyRoute")
		{
			GetComponent<AudioSource>().clip = BGM_HappyRoute;
			GetComponent<AudioSource>().Play();
		}
		else if (ReceiveBgmName == "HappyEnding")
		{
			GetComponent<AudioSource>().clip = BGM_HappyEnding;
			GetComponent<AudioSource>().Play();
		}
		else if (ReceiveBgmName == "SuaRoute")
		{
			GetComponent<AudioSource>().clip = BGM_SuaRoute;
			GetComponent<AudioSource>().Play();
		}
		else if (ReceiveBgmName == "SuaEnding")
		{
			GetComponent<AudioSource>().clip = BGM_SuaEnding;
			GetComponent<AudioSource>().Play();
		}
		else if (ReceiveBgmName == "JingsangRoute")
		{
			GetComponent<AudioSource>().clip = BGM_JinsangRoute;
			GetComponent<AudioSource>().Play();
		}
		else if (ReceiveBgmName == "JingsangEnding")
		{
			GetComponent<AudioSource>().clip = BGM_JinsangEnding;
			GetComponent<AudioSource>().Play();
		}

		// The name is saved even when no branch matched, so RefreshBgm will later replay that same
		// name.
		StatTracker.StatInstance.BgmNameReceive = ReceiveBgmName;
		StatTracker.StatInstance.BgmNameSaving();
	}

	public void RefreshBgm()
	{
		// BgmChanger saves the name again, so a refresh rewrites the stored value with what it has
		// just read.
		NowBgmName = ObscuredPrefs.GetString("BGMName");
		BgmChanger(NowBgmName);
	}

	public void BgmStopAction()
	{
		GetComponent<AudioSource>().Stop();
	}

	/// <summary>
	/// The clip is set without saving a name, so after a match RefreshBgm brings back the last
	/// saved route music.
	/// </summary>
	public void MatchSoundStart()
	{
		GetComponent<AudioSource>().clip = BGM_Swimming;
		GetComponent<AudioSource>().Play();
	}

	public void MassageQuestBgm()
	{
		GetComponent<AudioSource>().clip = BGM_MassageQuest;
		GetComponent<AudioSource>().Play();
	}

	public void FireEndingSoundPlay()
	{
		// The looping source is stopped first, so the ending clip plays alone as a one-shot on
		// PlaySceneSound.
		GetComponent<AudioSource>().Stop();
		PlaySceneSound.PlayOneShot(BGM_FireEnding);
	}

	// Use this for initialization
	void Start()
	{
		// This calls into StatTracker.StatInstance through BgmChanger, so StatTracker has to be
		// set up before this Start runs.
		RefreshBgm();
	}

	// Update is called once per frame
	void Update()
	{

	}
}
