/*
 * Creates three effect prefabs as hidden children of the scene object named "Camera" and offers
 * calls that show one for a second and then hide it. Start must run before any spawn call, because
 * the spawn methods use the copies it creates.
 */
using UnityEngine;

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
		// Each copy is placed at the camera's local origin and stays inactive until a spawn method
		// shows it.
		EffectReady = NGUITools.AddChild(GameObject.Find("Camera"), ClothEffect);
		EffectReady.SetActive(false);
		EffectReady.transform.localPosition = Vector3.zero;
		
		EffectReadyMatchWin = NGUITools.AddChild(GameObject.Find("Camera"), MatchWinEffect);
		EffectReadyMatchWin.SetActive(false);
		EffectReadyMatchWin.transform.localPosition = Vector3.zero;

		EffectReadyMatchDefeat = NGUITools.AddChild(GameObject.Find("Camera"), MatchDefeatEffect);
		EffectReadyMatchDefeat.SetActive(false);
		EffectReadyMatchDefeat.transform.localPosition = Vector3.zero;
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
		Invoke("DestroyMatchEffect",1.0f);
	}

	public void MatchDefeatEffectSpawn()
	{
		EffectReadyMatchDefeat.SetActive(true);
		Invoke("DestroyMatchEffect",1.0f);
	}

	/// <summary>
	/// Both match effects use this method, so it hides the win and defeat effects together,
	/// whichever one was shown.
	/// </summary>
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
