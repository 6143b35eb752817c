using UnityEngine;
using System.Collections;

public class Swimming : MonoBehaviour {
	public UISprite SwimSprite1;

	// Use this for initialization
	void OnEnable () {
		StartCoroutine ("SwimmingAni");
	}

	public IEnumerator SwimmingAni(){
		SwimSprite1.gameObject.SetActive (false);
		// The hidden and shown phases last 0.1 seconds each.
		yield return new WaitForSeconds(0.1f);
		SwimSprite1.gameObject.SetActive (true);
		yield return new WaitForSeconds(0.1f);
		StartCoroutine ("SwimmingAni");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
