using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Drives the play-scene dialogue: it mirrors the Dialoguer speaker string onto portraits, bubbles
/// and three answer buttons.
/// </summary>
public class DialogueSystem : MonoBehaviour {
	public static DialogueSystem DSInstance;
	public int DialogueGroup;
	public DialoguerDialogues _Dialog;									// 다이얼로그 입력공간
	public GameObject DialogueUI;										// UI 루트오브젝트
	public UISprite GirlBubble;											// UI 소녀말풍선
	public UISprite CoachBubble;										// UI 코치말풍선
	public UISprite CoachHead;											// 코치 표정 변화 이미지
	public UISprite YoonsulHead;										// 소녀 표정 변화
	public UISprite YoonsulBody;										// 소녀 몸 변화
    public UISprite YoonsulBody2;									    // 소녀 몸 변화
    public UISprite DialoguePlay;										// 클릭하면 다이얼로그 재생
	
	public UISprite RivalRura;											// 라이벌 루라
	public UISprite RivalRoy;											// 라이벌 로이
	public UISprite CoachMentSprite;									// 코치 온리 말풍선
	public UISprite DialogueBgTrans; 									// 첫화면 투명도 조절
	public GameObject AngrySpeechBubble;
	public UILabel GirlMent;											// 소녀 대사 라벨
	public UILabel CoachMent;											// 코치 대사 라벨
	bool _showing;														// 소녀 대사 체크
	public string Speaker;												// 스피커 체크
	public float LovePoint;												// LovePoint체크
	public float TrustPoint;
	string RouteName;													// 루트 이름 변수
	string SubRouteName;												// 서브루트 이름 변수
	public UISprite AnswerBt1;											// 대사 버튼 오브젝트1
	public UISprite AnswerBt2;											// 대사 버튼 오브젝트2
	public UISprite AnswerBt3;											// 대사 버튼 오브젝트3
	public UILabel Answer1;												// 선택 라벨1
	public UILabel Answer2;												// 선택 라벨2
	public UILabel Answer3;												// 선택 라벨3
	string[] _choices;													// 선택지 내용
	public string EndingSceneCheck;										// 엔딩 씬 체크
	
	public GameObject GoToIntroBt;

	void Awake (){
	
		if(DSInstance == null){												// 다른 스크립트에서 이스턴스 접근 가능하도록 설정
			DSInstance = this;		
		}
		// Dialoguer is initialised in Awake so that Start can read and write its globals and
		// subscribe to its events.
		Dialoguer.Initialize();												//Dialoguer 시작
		
	}
	
	// Use this for initialization
	void Start () {
		
		Speaker = Dialoguer.GetGlobalString(0);								// 스피커 대화목록에서 받아온다.
		
		// These handlers are added but never removed, so each instance that runs Start adds one
		// more subscription.
		Dialoguer.events.onStarted += onDialogueStartedHandler;				// 다이얼로그 시작하면 onDialogueStartedHandler로 메시지 전송
		Dialoguer.events.onEnded += onDialogueEndedHandler;					// 다이얼로그 끝나면 onDialogueEndedHandler로 메시지 전송
		Dialoguer.events.onTextPhase += onDialogueTextPhaseHandler;			// 대사 데이터 onDialogueTextPhaseHandler로 구조체에 저장한다.
		Dialoguer.events.onWindowClose += onDialogueWindowCloseHandler;	// 창을 닫으면 onDialogueWindowCloseHandler로 메시지 전송
		// Global float 0 holds LovePoint and 1 holds TrustPoint; dialogue branches read these
		// slots.
		LovePoint = ObscuredPrefs.GetFloat("LovePoint");					// LovePoint를 PlayerPref에서 받아와 변수에 저장
		TrustPoint = ObscuredPrefs.GetFloat("TrustCounts");
		Dialoguer.SetGlobalFloat(0, LovePoint);								// Dialoguer에 LovePoint값을 0번째 인덱스에 전달
		Dialoguer.SetGlobalFloat(1, TrustPoint);
		
		
		
	}
	
	// 다이얼로그 시작
	public void DialogueRun(){
		// These flags mark a dialogue as running for the energy and speech systems;
		// onDialogueEndedHandler clears both.
		EnergySystem.ESInstance.DialogueCheckES=true;
		SpeechSystem.SpeechInstance.NowSpeaking = true;
		AngrySpeechBubble.SetActive(false);
		EnergySystem.ESInstance.MassageCountUi.SetActive(false);
		DialogueUI.SetActive(true);
		
		// In the ending scene the fading background is hidden; it is shown again only after a
		// non-ending dialogue ends.
		if(EndingSceneCheck == "EndingScene"){
			DialogueBgTrans.gameObject.SetActive(false);
		}
		
		Dialoguer.StartDialogue(_Dialog);		
		
		
	}
	
	// 다이얼로그 시작 후에 실행되는 이벤트
	void onDialogueStartedHandler (){
		
	}
	
	// 다이얼로그 끝나면 실행되는 이벤트
	void onDialogueEndedHandler (){
		
		// After an ending only the return-to-intro button appears; the play-scene state is left as
		// it was.
		if(EndingSceneCheck=="EndingScene"){
			GoToIntroBt.SetActive(true);
		}else{
			YoonsulHead.gameObject.SetActive(true);
			
			
			
			// Only one body sprite is restored, chosen by the current cloth atlas; with any other
			// atlas name neither comes back.
			if(CharacterManager.CMInstance.NowClothAtlas == "clothAtlas1"){
					YoonsulBody.gameObject.SetActive(true);
			}else if(CharacterManager.CMInstance.NowClothAtlas == "clothAtlas2"){
					YoonsulBody2.gameObject.SetActive(true);
			}
			
			RivalRura.gameObject.SetActive(false);
			RivalRoy.gameObject.SetActive(false);
			CoachMentSprite.gameObject.SetActive(false);
			EnergySystem.ESInstance.DialogueCheckES=false;
			// Energy is reset to zero each time a play-scene dialogue ends.
			EnergySystem.ESInstance.NowEnergys = 0;
			SpeechSystem.SpeechInstance.NowSpeaking = false;
			LevelSystem.LevelInstance.YoonsulFaceRefresh();
			LevelSystem.LevelInstance.ClothChangeActionInLevel();
			// This runs after the portraits are turned back on so that the suaending case can hide
			// them again.
			if(LevelSystem.LevelInstance.EndingSceneName == "suaending"){			// 소은 엔딩이면 윤슬이 사라짐
				YoonsulHead.gameObject.SetActive(false);							// 윤슬 머리
				YoonsulBody.gameObject.SetActive(false);							// 윤슬 몸
				YoonsulBody2.gameObject.SetActive(false);							// 윤슬 몸
			}
			CoachHead.spriteName = "coach_normal";
			CoachHead.MakePixelPerfect();
			StatTracker.StatInstance.StatusRefresh();
			// Resets the flag so the next DialogueRun behaves as a normal play-scene dialogue.
			EndingSceneCheck = "PlayScene";
			
			DialogueBgTrans.gameObject.SetActive(true);
			EnergySystem.ESInstance.MassageCountUi.SetActive(true);
		}
	
		DialogueUI.SetActive(false);
	
		
	
	}
	
	// Dialoguer.cs에서 대사 데이터를 불러와서 GUI에 출력
	void onDialogueTextPhaseHandler (DialoguerTextData data){
		
		// The speaker global is read again on every line, because the dialogue can change it
		// between lines.
		Speaker = Dialoguer.GetGlobalString(0);
		// Scores are reloaded from prefs on every line and pushed back to Dialoguer, so a branch
		// condition always sees the saved values.
		LovePoint = ObscuredPrefs.GetFloat("LovePoint");
		TrustPoint = ObscuredPrefs.GetFloat("TrustCounts");
		Dialoguer.SetGlobalFloat(0, LovePoint);
		Dialoguer.SetGlobalFloat(1, TrustPoint);
		
		// Each speaker block sets every widget it depends on, because the previous line may have
		// left any of them in another state.
		if(Speaker =="yoonalone"){
			
			GirlMent.gameObject.SetActive(true);
			CoachMent.gameObject.SetActive(false);
			GirlBubble.gameObject.SetActive(true);
			CoachBubble.gameObject.SetActive(false);
			AnswerBt1.gameObject.SetActive(false);
			AnswerBt2.gameObject.SetActive(false);
			AnswerBt3.gameObject.SetActive(false);
			CoachHead.gameObject.SetActive(false);
			DialoguePlay.gameObject.SetActive(true);
			GirlMent.text = data.text;
			YoonsulHead.spriteName = data.metadata;
			YoonsulHead.MakePixelPerfect();
		}
		
		if(Speaker =="ruraspeak"){
			GirlMent.gameObject.SetActive(true);
			CoachMent.gameObject.SetActive(false);
			GirlBubble.gameObject.SetActive(true);
			CoachBubble.gameObject.SetActive(false);
			AnswerBt1.gameObject.SetActive(false);
			AnswerBt2.gameObject.SetActive(false);
			AnswerBt3.gameObject.SetActive(false);
			CoachHead.gameObject.SetActive(false);
			DialoguePlay.gameObject.SetActive(true);
			
			YoonsulHead.gameObject.SetActive(false);
			YoonsulBody.gameObject.SetActive(false);						// 몸 변화
            YoonsulBody2.gameObject.SetActive(false);                       // 몸 변화
			RivalRura.gameObject.SetActive(true);
			GirlMent.text = data.text;
			
		}
		
		// Because of the else here, a "coach" line is handled both in this chain and again in the
		// yoon/coach chain below; both blocks set the same state.
		if(Speaker =="suaspeak"){
			GirlMent.gameObject.SetActive(true);
			CoachMent.gameObject.SetActive(false);
			GirlBubble.gameObject.SetActive(true);
			CoachBubble.gameObject.SetActive(false);
			AnswerBt1.gameObject.SetActive(false);
			AnswerBt2.gameObject.SetActive(false);
			AnswerBt3.gameObject.SetActive(false);
			CoachHead.gameObject.SetActive(true);
			DialoguePlay.gameObject.SetActive(true);
			
			YoonsulHead.gameObject.SetActive(false);
			YoonsulBody.gameObject.SetActive(false);						// 몸 변화
            YoonsulBody2.gameObject.SetActive(false);                       // 몸 변화
			RivalRura.gameObject.SetActive(true);
			GirlMent.text = data.text;
			
		}else if(Speaker == "coach"){
			CoachHead.gameObject.SetActive(true);
			CoachMent.gameObject.SetActive(true);
			GirlMent.gameObject.SetActive(false);
			GirlBubble.gameObject.SetActive(false);
			CoachBubble.gameObject.SetActive(true);
			AnswerBt1.gameObject.SetActive(false);
			AnswerBt2.gameObject.SetActive(false);
			AnswerBt3.gameObject.SetActive(false);
			DialoguePlay.gameObject.SetActive(true);
			CoachMent.text = data.text;
			CoachHead.spriteName = data.metadata;
			CoachHead.MakePixelPerfect();
		}
		
		// 로이 화난 대사
		if(Speaker =="royspeak"){
			GirlMent.gameObject.SetActive(true);
			CoachMent.gameObject.SetActive(false);
			GirlBubble.gameObject.SetActive(true);
			CoachBubble.gameObject.SetActive(false);
			AnswerBt1.gameObject.SetActive(false);
			AnswerBt2.gameObject.SetActive(false);
			AnswerBt3.gameObject.SetActive(false);
			CoachHead.gameObject.SetActive(false);
			DialoguePlay.gameObject.SetActive(true);
			
			YoonsulHead.gameObject.SetActive(false);
			YoonsulBody.gameObject.SetActive(false);						// 몸 변화
            YoonsulBody2.gameObject.SetActive(false);                       // 몸 변화
			RivalRoy.gameObject.SetActive(true);
			GirlMent.text = data.text;
			
		}
		
		// 윤슬과 코치의 대화일때
		if(Speaker =="yoon"){
			CoachHead.gameObject.SetActive(true);
			GirlMent.gameObject.SetActive(true);
			CoachMent.gameObject.SetActive(false);
			GirlBubble.gameObject.SetActive(true);
			CoachBubble.gameObject.SetActive(false);
			AnswerBt1.gameObject.SetActive(false);
			AnswerBt2.gameObject.SetActive(false);
			AnswerBt3.gameObject.SetActive(false);
			DialoguePlay.gameObject.SetActive(true);
			GirlMent.text = data.text;
			YoonsulHead.spriteName = data.metadata;
			YoonsulHead.MakePixelPerfect();
			
		}else if (Speaker== "coach"){
			CoachHead.gameObject.SetActive(true);
			CoachMent.gameObject.SetActive(true);
			GirlMent.gameObject.SetActive(false);
			GirlBubble.gameObject.SetActive(false);
			CoachBubble.gameObject.SetActive(true);
			AnswerBt1.gameObject.SetActive(false);
			AnswerBt2.gameObject.SetActive(false);
			AnswerBt3.gameObject.SetActive(false);
			DialoguePlay.gameObject.SetActive(true);
			CoachMent.text = data.text;
			CoachHead.spriteName = data.metadata;
			CoachHead.MakePixelPerfect();			
		}
		
		
		// 코치 단독 대화
		if(Speaker =="coachalone"){
			GirlMent.gameObject.SetActive(true);
			CoachMent.gameObject.SetActive(false);
			GirlBubble.gameObject.SetActive(true);
			CoachBubble.gameObject.SetActive(false);
			AnswerBt1.gameObject.SetActive(false);
			AnswerBt2.gameObject.SetActive(false);
			AnswerBt3.gameObject.SetActive(false);
			CoachHead.gameObject.SetActive(false);
			DialoguePlay.gameObject.SetActive(true);
			
			YoonsulHead.gameObject.SetActive(false);
			YoonsulBody.gameObject.SetActive(false);						// 몸 변화
            YoonsulBody2.gameObject.SetActive(false);                       // 몸 변화
			RivalRura.gameObject.SetActive(false);
			CoachMentSprite.gameObject.SetActive(true);
			GirlMent.text = data.text;
			
		}
		
		// 대사 선택지 나온 씬
		if(Speaker =="question"){
			CoachHead.gameObject.SetActive(true);
			GirlMent.gameObject.SetActive(true);
			GirlBubble.gameObject.SetActive(true);
			CoachMent.gameObject.SetActive(false);
			CoachBubble.gameObject.SetActive(false);
			DialoguePlay.gameObject.SetActive(false);
			AnswerBt1.gameObject.SetActive(true);
			AnswerBt2.gameObject.SetActive(true);
			AnswerBt3.gameObject.SetActive(true);
			GirlMent.text = data.text;
			// Up to three choices are read; a button whose choice is missing is hidden.
			if (data.choices != null && data.choices.Length > 0){			// 선택지가 널이 아니고 0보다 클때
				Answer1.text = data.choices[0];								// 선택지 내용을 불러온다.
				if (data.choices.Length > 1) Answer2.text = data.choices[1];
				if (data.choices.Length > 2) Answer3.text = data.choices[2];
				AnswerBt2.gameObject.SetActive(data.choices.Length > 1);
				AnswerBt3.gameObject.SetActive(data.choices.Length > 2);
				
			}
			
		}
			
	}
	
	// 대사 선택을 완료한 후 실행되는 함수
	void onDialogueWindowCloseHandler (){
		
	}
	
	// 다음 대사로 넘어감
	public void StartDialogue (){
		
			Dialoguer.ContinueDialogue();
		
		
	}
	
	
	// 선택지를 고를 수 있도록 실행하는 함수
	public void BtnAnswer1(){
		// The index passed selects the matching outgoing branch of the current choice node.
		Dialoguer.ContinueDialogue(0);
		
	}
	
	public void BtnAnswer2(){
		Dialoguer.ContinueDialogue(1);
		
	}
	
	public void BtnAnswer3(){
		Dialoguer.ContinueDialogue(2);
	
		
	}
	
	private void DialogueOpen (){
		
		
	}
	
	private void DialogueClose (){
		DialogueUI.SetActive(false);
		
	}
	
	void Update () {
	
	}
}
