using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Ending-scene copy of the dialogue player, with no energy or speech bookkeeping and with debug
/// logging added.
/// </summary>
public class EndingDialogueSystem : MonoBehaviour {
	public static EndingDialogueSystem EDSInstance;
	public DialoguerDialogues _Dialog;					// I 다이얼로그 입력공간
	public GameObject DialogueUI;							// UI 루트오브젝트
	public UISprite GirlBubble;								// UI 소녀말풍선
	public UISprite CoachBubble;							// UI 코치말풍선
	public UISprite CoachHead;								// 코치 표정 변화 이미지
	public UISprite YoonsulHead;							// 소녀 표정 변화
	public UISprite YoonsulBody;							// 소녀 몸 변화
    public UISprite YoonsulBody2;					        // 소녀 몸 변화
    public UISprite DialoguePlay;						    // 클릭하면 다이얼로그 재생
	
	public UISprite RivalRura;								// 라이벌 루라
	public UISprite RivalRoy;								// 라이벌 로이
	public UISprite CoachMentSprite;						// 코치 온리 말풍선
	
	public UILabel GirlMent;								// 소녀 대사 라벨
	public UILabel CoachMent;								// 코치 대사 라벨
	bool _showing;											// 소녀 대사 체크
	public string Speaker;									// 스피커 체크
	
	public float LovePoint;									// LovePoint체크
	public float TrustPoint;
	string RouteName;										// 루트 이름 변수
	string SubRouteName;									// 서브루트 이름 변수
	public UISprite AnswerBt1;								// 대사 버튼 오브젝트1
	public UISprite AnswerBt2;								// 대사 버튼 오브젝트2
	public UISprite AnswerBt3;								// 대사 버튼 오브젝트3
	public UILabel Answer1;									// 선택 라벨1
	public UILabel Answer2;									// 선택 라벨2
	public UILabel Answer3;									// 선택 라벨3
	string[] _choices;										// 선택지 내용
	

	void Awake (){
		
		// Clears the play-scene singleton so that a DialogueSystem created afterwards can register
		// itself.
		DialogueSystem.DSInstance = null;
		if(EDSInstance == null){								// 다른 스크립트에서 이스턴스 접근 가능하도록 설정
			EDSInstance = this;		
		}
		// Initialised before Start reads globals and subscribes to events.
		Dialoguer.Initialize();									//Dialoguer 시작
		
	}
	
	void Start () {
		
		Speaker = Dialoguer.GetGlobalString(0);					// 스피커 대화목록에서 받아온다.
		
		// Subscriptions are never removed, so each instance that runs Start adds another set of
		// handlers.
		Dialoguer.events.onStarted += onDialogueStartedHandler;	// 다이얼로그 시작하면 onDialogueStartedHandler로 메시지 전송
		Dialoguer.events.onEnded += onDialogueEndedHandler;		// 다이얼로그 끝나면 onDialogueEndedHandler로 메시지 전송
		Dialoguer.events.onTextPhase += onDialogueTextPhaseHandler;	// 대사 데이터 onDialogueTextPhaseHandler로 구조체에 저장한다.
		Dialoguer.events.onWindowClose += onDialogueWindowCloseHandler;	// 창을 닫으면 onDialogueWindowCloseHandler로 메시지 전송
		// Slot 0 carries LovePoint and slot 1 TrustPoint for the dialogue's conditions.
		LovePoint = ObscuredPrefs.GetFloat("LovePoint");			// LovePoint를 PlayerPref에서 받아와 변수에 저장
		TrustPoint = ObscuredPrefs.GetFloat("TrustCounts");
		Dialoguer.SetGlobalFloat(0, LovePoint);					// Dialoguer에 LovePoint값을 0번째 인덱스에 전달
		Dialoguer.SetGlobalFloat(1, TrustPoint);
		
		
		
	}
	
	// 다이얼로그 시작
	public void DialogueRun(){
	
		DialogueUI.SetActive(true);										// UI on
		
		Dialoguer.StartDialogue(_Dialog);								// 지정된 다이얼로그 시작
		
		
	}
	
	// 다이얼로그 시작 후에 실행되는 이벤트
	void onDialogueStartedHandler (){
		
	}
	
	// 다이얼로그 끝나면 실행되는 이벤트
	void onDialogueEndedHandler (){
		// Restores the resting portrait; which body sprite comes back depends on the current cloth
		// atlas.
		YoonsulHead.gameObject.SetActive(true);	// 윤슬 머리 Ui on
		
		
		
		if(CharacterManager.CMInstance.NowClothAtlas == "clothAtlas1"){// 옷에 따른 몸 상태 이미지 출력
				YoonsulBody.gameObject.SetActive(true);				// 기본옷 몸 on
		}else if(CharacterManager.CMInstance.NowClothAtlas == "clothAtlas2"){
				YoonsulBody2.gameObject.SetActive(true);			// 다른옷 몸 on
		}
		
		RivalRura.gameObject.SetActive(false);
		RivalRoy.gameObject.SetActive(false);
		CoachMentSprite.gameObject.SetActive(false);
		
		CoachHead.spriteName = "coach_normal";					// 코치 얼굴 수정
		CoachHead.MakePixelPerfect();							// 크기 조절
		// The UI root is turned off last, after every portrait and sprite has been reset.
		DialogueUI.SetActive(false);							// 마지막으로 다이얼로그 UI off
		Debug.Log("Game OVER!!!!!!!!!!!!");
		
		
	
	
		
	
	}
	
	// Dialoguer.cs에서 대사 데이터를 불러와서 GUI에 출력
	void onDialogueTextPhaseHandler (DialoguerTextData data){
		Debug.Log("==============================================");
		// Logs the speaker from the previous line, because it is logged before Speaker is
		// refreshed.
		Debug.Log("Speaker: " + Speaker);
		Debug.Log("nodeID:" +  data.nodeID);
		Debug.Log("text:" + data.text);
		Debug.Log("SpeakerName:" + Dialoguer.GetGlobalString(0));
		
		// Re-read on every line so that a speaker change made by the dialogue takes effect at
		// once.
		Speaker = Dialoguer.GetGlobalString(0);						// 스피커를 가져온다.
		// Reloading the saved scores keeps Dialoguer's globals equal to the stored values for each
		// branch check.
		LovePoint = ObscuredPrefs.GetFloat("LovePoint");			// LovePoint값을 가져온다.
		TrustPoint = ObscuredPrefs.GetFloat("TrustCounts");
		Dialoguer.SetGlobalFloat(0, LovePoint);						// 0번째에 Love Point
		Dialoguer.SetGlobalFloat(1, TrustPoint);
		
		
		// Each block resets all the widgets it uses, since the last line may have left them
		// otherwise.
		if(Speaker =="yoonalone"){// 윤슬의 단독 대사 시
			
			GirlMent.gameObject.SetActive(true);					// 소녀 대사 on
			CoachMent.gameObject.SetActive(false);					// 코치 대사 off
			GirlBubble.gameObject.SetActive(true);					// 소녀 말풍선 on
			CoachBubble.gameObject.SetActive(false);				// 코치 말풍선 off
			AnswerBt1.gameObject.SetActive(false);					// 대답1 off
			AnswerBt2.gameObject.SetActive(false);					// 대답2 off
			AnswerBt3.gameObject.SetActive(false);					// 대답3 off
			CoachHead.gameObject.SetActive(false);					// 코치얼굴 off
			DialoguePlay.gameObject.SetActive(true);				// 대화 진행
			GirlMent.text = data.text;								// 소녀 대사 입력
			YoonsulHead.spriteName = data.metadata;					// 윤슬 표정 변화
			YoonsulHead.MakePixelPerfect();
		}
		
		if(Speaker =="ruraspeak"){// 라이벌 루라 대사
			GirlMent.gameObject.SetActive(true);					// 소녀 대사 on
			CoachMent.gameObject.SetActive(false);					// 코치 대사 off
			GirlBubble.gameObject.SetActive(true);					// 소녀 말풍선 on
			CoachBubble.gameObject.SetActive(false);				// 코치 말풍선 off
			AnswerBt1.gameObject.SetActive(false);					// 대답1 off
			AnswerBt2.gameObject.SetActive(false);					// 대답2 off
			AnswerBt3.gameObject.SetActive(false);					// 대답3 off
			CoachHead.gameObject.SetActive(false);					// 코치얼굴 off
			DialoguePlay.gameObject.SetActive(true);				// 대화 진행
			
			YoonsulHead.gameObject.SetActive(false);				// 윤슬 머리 off
			YoonsulBody.gameObject.SetActive(false);				// 윤슬 몸 off
            YoonsulBody2.gameObject.SetActive(false);               // 윤슬 몸 off
			RivalRura.gameObject.SetActive(true);					// 루라 on
			GirlMent.text = data.text;								// 대사 입력
			
		}
		
		
		if(Speaker =="royspeak"){		// 라이벌 로이 대사 나올 씬
			GirlMent.gameObject.SetActive(true);					// 소녀 대사 on
			CoachMent.gameObject.SetActive(false);					// 코치 대사 off
			GirlBubble.gameObject.SetActive(true);					// 소녀 말풍선 on
			CoachBubble.gameObject.SetActive(false);				// 코치 말풍선 off
			AnswerBt1.gameObject.SetActive(false);					// 대답1 off
			AnswerBt2.gameObject.SetActive(false);					// 대답2 off
			AnswerBt3.gameObject.SetActive(false);					// 대답3 off
			CoachHead.gameObject.SetActive(false);					// 코치얼굴 off
			DialoguePlay.gameObject.SetActive(true);				// 대화 진행
			
			YoonsulHead.gameObject.SetActive(false);				// 윤슬 머리 off
			YoonsulBody.gameObject.SetActive(false);				// 윤슬 몸
            YoonsulBody2.gameObject.SetActive(false);               // 윤슬 몸
			RivalRoy.gameObject.SetActive(true);					// 로이 on
			GirlMent.text = data.text;								// 대사 입력
			
		}
		
		// 윤슬과 코치의 대화일때
		if(Speaker =="yoon"){
			CoachHead.gameObject.SetActive(true);					// 코치 머리 on
			GirlMent.gameObject.SetActive(true);					// 소녀 대사 on
            CoachMent.gameObject.SetActive(false); 			        // 코치 대사 off
            GirlBubble.gameObject.SetActive(true);                  // 소녀 말풍선 on
			CoachBubble.gameObject.SetActive(false);	 			// 코치 말풍선 off
			AnswerBt1.gameObject.SetActive(false);					// 대답1 off
			AnswerBt2.gameObject.SetActive(false);					// 대답2 off
			AnswerBt3.gameObject.SetActive(false);					// 대답3 off
			DialoguePlay.gameObject.SetActive(true);				// 대화 진행
			GirlMent.text = data.text;								// 대사 입력
			YoonsulHead.spriteName = data.metadata;					// 표정 변화
			YoonsulHead.MakePixelPerfect();
			
		}else if (Speaker== "coach"){							// 코치와의 단독 대화 씬일때
			CoachHead.gameObject.SetActive(true);					// 코치 머리 on
			CoachMent.gameObject.SetActive(true);					// 코치 대사 on
			GirlMent.gameObject.SetActive(false);					// 소녀 대사 off
			GirlBubble.gameObject.SetActive(false);                 // 소녀 말풍선 off
			CoachBubble.gameObject.SetActive(true);					// 코치 말풍선 on
			AnswerBt1.gameObject.SetActive(false);					// 대답1 off
			AnswerBt2.gameObject.SetActive(false);					// 대답2 off
			AnswerBt3.gameObject.SetActive(false);					// 대답3 off
			DialoguePlay.gameObject.SetActive(true);				// 대화 진행
			CoachMent.text = data.text;								// 대사 입력
			CoachHead.spriteName = data.metadata;					// 표정 변화
			CoachHead.MakePixelPerfect();
		}
		
		
		
		if(Speaker =="coachalone"){ // 코치 단독 대화 시
			GirlMent.gameObject.SetActive(true);					// 소녀 대사 on
			CoachMent.gameObject.SetActive(false);					// 코치 대사 off
			GirlBubble.gameObject.SetActive(true);					// 소녀 말풍선 on
			CoachBubble.gameObject.SetActive(false);				// 코치 말풍선 off
			AnswerBt1.gameObject.SetActive(false);					// 대답1 off
			AnswerBt2.gameObject.SetActive(false);					// 대답2 off
			AnswerBt3.gameObject.SetActive(false);					// 대답3 off
			CoachHead.gameObject.SetActive(false);					// 코치얼굴 off
			DialoguePlay.gameObject.SetActive(true);				// 대화 진행
			
			YoonsulHead.gameObject.SetActive(false);				// 윤슬 머리 off
			YoonsulBody.gameObject.SetActive(false);				// 윤슬 몸 off
            YoonsulBody2.gameObject.SetActive(false);               // 윤슬 몸 off
			RivalRura.gameObject.SetActive(false);					// 루라 off
			CoachMentSprite.gameObject.SetActive(true);				// 코치 단독 대사 Sprite on
			GirlMent.text = data.text;								// 대사 입력
			
		}
		
		// 대사 선택지 나온 씬
		if(Speaker =="question"){
			CoachHead.gameObject.SetActive(true);					// 코치 머리 on
			GirlMent.gameObject.SetActive(true);					// 소녀 대사 on
			GirlBubble.gameObject.SetActive(true);					// 소녀 말풍선 on
			CoachMent.gameObject.SetActive(false);					// 코치 대사 off
			CoachBubble.gameObject.SetActive(false);				// 코치 대사 말풍선 off
			DialoguePlay.gameObject.SetActive(false);				// 대화 진행 off
			AnswerBt1.gameObject.SetActive(true);					// 대답1 on
			AnswerBt2.gameObject.SetActive(true);					// 대답2 on
			AnswerBt3.gameObject.SetActive(true);					// 대답3 on
			GirlMent.text = data.text;								// 소녀 대사 입력
			if (data.choices != null ){			// 선택지가 널이 아닐때
				Debug.Log("count:" + data.choices.Length);
				// Up to three choices are read; a button whose choice is missing is hidden.
				if(data.choices.Length > 0){								// 선택지가 0보다 클때
				Answer1.text = data.choices[0];							// 선택지 내용을 불러온다.
				if(data.choices.Length > 1) Answer2.text = data.choices[1];
				if(data.choices.Length > 2) Answer3.text = data.choices[2];
				AnswerBt2.gameObject.SetActive(data.choices.Length > 1);
				AnswerBt3.gameObject.SetActive(data.choices.Length > 2);
				Debug.Log("msg1:" + data.choices[0]);
					foreach(string msg in data.choices){
						Debug.Log("msg:" + msg);	
					}
				}
			}
			
		}
		Debug.Log("MetaData:" + data.metadata);
		Debug.Log("LovePoint :" + LovePoint);
		Debug.Log("TrustPoint :" + TrustPoint);
		Debug.Log("==============================================");
			
	}
	
	// 대사 선택을 완료한 후 실행되는 함수
	void onDialogueWindowCloseHandler (){
		//not used.
	}
	
	// 다음 대사로 넘어감
	public void StartDialogue (){
		
			Dialoguer.ContinueDialogue();  // Continue 함수 실행(다음 대사를 불러옴)
	}
	
	
	// 선택지를 고를 수 있도록 실행하는 함수
	public void BtnAnswer1(){
		// Index 0, 1 or 2 selects the branch that matches the answer button.
		Dialoguer.ContinueDialogue(0);		// 선택지 각각 0,1,2를 변수로 보내 다음씬의 분기점을 찾도록함
		
	}
	
	public void BtnAnswer2(){
		Dialoguer.ContinueDialogue(1);
		
	}
	
	public void BtnAnswer3(){
		Dialoguer.ContinueDialogue(2);
		
	}
	//Dialogue UI on
	private void DialogueOpen (){

	}
	//Dialogue UI off
	private void DialogueClose (){
		DialogueUI.SetActive(false);
		
	}
	
	void Update () {
	
	}
}
