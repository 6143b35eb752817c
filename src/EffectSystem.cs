using UnityEngine;

/// <summary>
/// Effects are built once hidden under the "Camera" object and only toggled, never re-created.
/// </summary>
public class EffectSystem : MonoBehaviour {

	public static EffectSystem EFInstance;

	public GameObject ClothEffect;
	public GameObject MatchWinEffect;
	public GameObject MatchDefeatEffect;
	
	private GameObject EffectReady;
	private GameObject EffectReadyMatchWin;
	private GameObject EffectReadyMatchDefeat;

	void Awake()
	{
		if (EFInstance == null) {EFInstance = this;}
	}

	// Use this for initialization
	void Start ()
	{
		// Needs an object named "Camera" in the scene when Start runs.
		GameObject goEffect = NGUITools.AddChild(GameObject.Find("Camera"), ClothEffect);
		goEffect.SetActive(false);
		EffectReady = goEffect;
		
		Vector3 tempPos = Vector3.zero;
		tempPos.x = 0; tempPos.y = 0;
		goEffect.transform.localPosition = tempPos;
		
		GameObject goEffect2 = NGUITools.AddChild(GameObject.Find("Camera"), MatchWinEffect);
		goEffect2.SetActive(false);
		EffectReadyMatchWin = goEffect2;
		
		Vector3 tempPos2 = Vector3.zero;
		tempPos2.x = 0; tempPos2.y = 0;
		goEffect2.transform.localPosition = tempPos2;

		GameObject goEffect3 = NGUITools.AddChild(GameObject.Find("Camera"), MatchDefeatEffect);
		goEffect3.SetActive(false);
		EffectReadyMatchDefeat = goEffect3;
		
		Vector3 tempPos3 = Vector3.zero;
		tempPos3.x = 0; tempPos3.y = 0;
		goEffect3.transform.localPosition = tempPos3;
	}

	public void ClothEffectSpawn()
	{
		EffectReady.SetActive(true);
		Invoke("DestroyClothEffect",1.0f);
	}
	
	void DestroyClothEffect()
	{
		EffectReady.SetActive(false);
	}

	public void MatchWinEffectSpawn()
	{
		EffectReadyMatchWin.SetActive(true);
		// Win and defeat share one hide callback, so it hides both after one second.
		Invoke("DestroyMatchEffect",1.0f);
	}

	public void MatchDefeatEffectSpawn()
	{
		EffectReadyMatchDefeat.SetActive(true);
		Invoke("DestroyMatchEffect",1.0f);
	}

	void DestroyMatchEffect()
	{
		EffectReadyMatchWin.SetActive(false);
		EffectReadyMatchDefeat.SetActive(false);
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
