using UnityEngine;

/// <summary>
/// Removes its object one second after it starts.
/// </summary>
public class MassageEffectDestroy : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		Destroy(gameObject, 1.0f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
