/*
 * Spawns collectible energy prefabs in timed batches and keeps the counters that pace the massage
 * mini-game. Awake loads how many prefab kinds are unlocked, rolls a touch target and polls
 * CoroutineRun every six seconds. A new batch starts only when fewer than two energies are counted
 * and DialogueCheckES is false. MassgaeSystem sets that flag during its quest, then clears it and
 * resets NowEnergys so spawning resumes.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class EnergySystem : MonoBehaviour {
	/// <summary>
	/// Awake assigns this only while it is null, so the first instance registers and later ones
	/// leave it alone.
	/// </summary>
	public static EnergySystem ESInstance;

	public ObscuredInt NumEnergys = 5;
	public ObscuredInt NowEnergys;
	public GameObject[] EnergyPrefabs;
	public Vector3 EnergyPosMin;
	public Vector3 EnergyPosMax;
	public ObscuredInt EnergyGetNum;
	int EnergyGetNumLoad;

	public float Xposition;
	public float Yposition;

	public bool DialogueCheckES;

	public GameObject MassageEventObjct;
	public ObscuredInt MassageActivationNum;
	public ObscuredInt MassageSettingNum;
	public UILabel NowMassageCount;
	public UILabel MaxMassageCount;
	public GameObject MassageCountUi;
	public string MassageQuestRunCheck;

	void Awake () {
		if (ESInstance == null){
			ESInstance = this;
		}

		EnergyGetNumLoad = ObscuredPrefs.GetInt("EnergyGetNums");
		EnergyGetNum = EnergyGetNumLoad;
		// Writes back exactly the value just read from the same key.
		ObscuredPrefs.SetInt("EnergyGetNums", EnergyGetNumLoad);

		DialogueCheckES = false;

		MassageQuestRunCheck = "stoping";

		MasssageSetRandom ();

		InvokeRepeating("CoroutineRun", 0f, 6f);
	}
	public void MasssageSetRandom(){
		// Integer Random.Range excludes its upper bound, so the target is 30 to 59.
		MassageSettingNum = Random.Range (30, 60);
		MaxMassageCount.text = MassageSettingNum.ToString ();
	}
	void CoroutineRun(){
		if (!DialogueCheckES) {
			if(NowEnergys < 2){
				StartCoroutine("EnergySpawn");
			}
		}
	}
	public IEnumerator EnergySpawn () {
		// NowEnergys is tested only here, so a started run spawns all NumEnergys items. With 5,
		// the last appears after four 0.7-second waits, about 2.8 seconds in.
		if(NowEnergys < 2){
			for (int i = 0; i < NumEnergys; i++){
				NowEnergys++;

				// Index runs from 0 to EnergyGetNum-1, so EnergyPrefabs needs at least that many
				// entries.
				int prefabsNum = Random.Range (0, EnergyGetNum);
				GameObject EnergyObject = NGUITools.AddChild(GameObject.Find("Camera"), EnergyPrefabs [prefabsNum]);

				Vector3 EPos = Vector3.zero;
				EPos.x = Random.Range(EnergyPosMin.x, EnergyPosMax.x);
				EPos.y = Random.Range(EnergyPosMin.y, EnergyPosMax.y);
				EnergyObject.transform.localPosition = EPos;

				yield return new WaitForSeconds(0.7f);
			}
		}
		StopCoroutine("EnergySpawn");
	}

	// Use this for initialization
	void Start () {
		NowEnergys = 0;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
