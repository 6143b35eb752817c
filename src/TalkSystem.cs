/*
 * Runs a three-choice conversation from the TalkData JSON. Entry TalkNum holds the character's
 * line at index 0, the answers with their "Lpoint" values at indexes 1 to 3, and the replies at
 * indexes 4 to 6. TalkEvent fills the labels and blocks reopening until DeleteTalk runs, 2 seconds
 * after AnswerPoint.
 */
using UnityEngine;
using LitJson;

public class TalkSystem : MonoBehaviour {

	public static TalkSystem TSInstance;

	public GameObject TalkUI;
	public GameObject ButtonUI;
	public TextAsset TalkData;

	public TextAsset jsonData;
	public UILabel ChaMent;
	public UILabel Ment1;
	public UILabel Ment2;
	public UILabel Ment3;

	private int LoveScore = 100;
	private int LoveScoreTotal;

	public string TalkNum;

	private bool CheckTalking;

	void Awake()
	{
		if (TSInstance == null)
		{
			TSInstance = this;
		}
	}

	public void TalkEvent()
	{
		if(!CheckTalking)
		{
			var getData = JsonMapper.ToObject(TalkData.text);
			
			string ChaArrayText = getData[TalkNum][0]["ment"].ToString();
			string AnswerArray1 = getData[TalkNum][1]["ment"].ToString();
			string AnswerArray2 = getData[TalkNum][2]["ment"].ToString();
			string AnswerArray3 = getData[TalkNum][3]["ment"].ToString();
					
			ChaMent.text = ChaArrayText;
			Ment1.text = AnswerArray1;
			Ment2.text = AnswerArray2;
			Ment3.text = AnswerArray3;
			
			TalkUI.SetActive(true);
			ButtonUI.SetActive(true);
			CheckTalking = true;
		}
	}

	public void AnswerPoint(int ButtonNum)
	{
		var getData = JsonMapper.ToObject(TalkData.text);
		
		int AddLovePoint = int.Parse(getData[TalkNum][ButtonNum]["Lpoint"].ToString());
		// The total is always the fixed 100 plus this answer's points, so an Lpoint of 5 gives
		// 105. The result is only logged.
		LoveScoreTotal = LoveScore + AddLovePoint;
		// For example, button 2 shows the reply at index 5.
		string ChaArrayText = getData[TalkNum][ButtonNum + 3]["ment"].ToString();
				
		ChaMent.text = ChaArrayText;

		ButtonUI.SetActive(false);

		Debug.Log(LoveScoreTotal);
		
		Invoke("DeleteTalk",2.0f);
	}

	void DeleteTalk()
	{
		TalkUI.SetActive(false);
		CheckTalking = false;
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
