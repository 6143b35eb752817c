using UnityEngine;

/// <summary>
/// Answer button; ButtonNumber must be 1, 2 or 3 to match the answer rows in TalkSystem.
/// </summary>
public class TalkEvent : MonoBehaviour {

	public int ButtonNumber;
	
	void OnPress() // 터치시.
	{
		TalkSystem.TSInstance.AnswerPoint(ButtonNumber);
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
