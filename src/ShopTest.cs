using UnityEngine;

public class ShopTest : MonoBehaviour
{

	/// <summary>
	/// Debug hook that starts the "Talk2" dialogue.
	/// </summary>
	public void TalkTest()
	{
		TalkSystem.TSInstance.TalkNum = "Talk2";
		TalkSystem.TSInstance.TalkEvent();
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
