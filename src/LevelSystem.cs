using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

//홈 씬에서 유저의 레벨을 시스템적으로 계산하여 처리하는 스크립트!
public class LevelSystem : MonoBehaviour {

    public static LevelSystem LevelInstance;

    //유저 레벨 시스템 관련
    public ObscuredInt userLevel;
    ObscuredInt playerRanking;
    public ObscuredInt UICurrentLevelScore;
    public ObscuredInt UIMaxLevelScore;

    public UILabel UserLevelLabel;
    public UILabel NowLevelScoreLabel;
    public UILabel MaxLevelScoreLabel;
    public UISlider LevelScoreBarSlider;
    public UILabel LilyRankingLabel;

    public string ClothNameInLevel;

    public float MaxLevelScoreTemp = 1f;
    public float NowLevelScoreTemp;

    ObscuredInt IntNowLevelScoreTemp;
    ObscuredInt IntMaxLevelScoreTemp;

    public string RouteName;
    public string SubRouteName;
    public string EndingSceneName; //happyending, suaending, jinsangending, badending
    public string EndingClearCheck;
    string YoonsulFaceSaved;

    public UISprite YoonsulFaceSprite;

    void Awake()
    {
        // The first instance wins; a later one keeps running but is not reachable through
        // LevelInstance.
        if (LevelInstance == null)
        {
            LevelInstance = this;
        }

        // Each value is read and written straight back, so the key exists afterwards;
        // SetPrefLevelScore only stores keys that already exist.
        userLevel = ObscuredPrefs.GetInt("UserLevel");
        UserLevelLabel.text = userLevel.ToString();
        ObscuredPrefs.SetInt("UserLevel", userLevel);

        playerRanking = ObscuredPrefs.GetInt("PlayerRanking");
        LilyRankingLabel.text = playerRanking.ToString();
        ObscuredPrefs.SetInt("PlayerRanking", playerRanking);

        // Score and max are kept as floats in prefs; the int copies are only for the labels.
        NowLevelScoreTemp = ObscuredPrefs.GetFloat("NowLevelScore");
        IntNowLevelScoreTemp = (int)NowLevelScoreTemp;
        NowLevelScoreLabel.text = IntNowLevelScoreTemp.ToString();
        ObscuredPrefs.SetFloat("NowLevelScore", NowLevelScoreTemp);

        MaxLevelScoreTemp = ObscuredPrefs.GetFloat("MaxLevelScore");
        IntMaxLevelScoreTemp = (int)MaxLevelScoreTemp;
        MaxLevelScoreLabel.text = IntMaxLevelScoreTemp.ToString();
        ObscuredPrefs.SetFloat("MaxLevelScore", MaxLevelScoreTemp);

        RouteName = ObscuredPrefs.GetString("RouteName");
        EndingSceneName = ObscuredPrefs.GetString("EndingSceneName");
        ClothNameInLevel = ObscuredPrefs.GetString("NowClothes");

        // The face sprite name comes from prefs, and UserLevelUp changes it at some levels, so it
        // is refreshed here on load.
        YoonsulFaceRefresh();
    }

    void Start()
    {
    }

    void Update()
    {
        // Divides by MaxLevelScoreTemp every frame; Awake loads it from prefs, so a missing
        // MaxLevelScore key gives 0 and a non-finite slider value.
        LevelScoreBarSlider.value = NowLevelScoreTemp / MaxLevelScoreTemp;
    }

    //유저 레벨 시스템 - 결제를 진행하는 경우, 남은 점수에 따라 결제 포인트를 정해 레벨업 팝업을 띄웁니다.
    public void LevelupByRuby()
    {
        SoundManager.SMInstance.ButtonClickSoundPlay();
        // The popup is activated before its fields are set; PurchasePopup.PPInstance must already
        // exist, since it is read right after.
        PurchasePopupLevel.SetActive(true);

        // Price tiers by remaining score: 45 or more costs 10, 20 to under 45 costs 5, under 20
        // costs 2. Example: max 60, now 10 leaves 50, so 10 points.
        if (MaxLevelScoreTemp - NowLevelScoreTemp >= 45)
        {
            PurchasePopup.PPInstance.PointForPurchase = 10;
        }
        else if (MaxLevelScoreTemp - NowLevelScoreTemp < 45 && MaxLevelScoreTemp - NowLevelScoreTemp >= 20)
        {
            PurchasePopup.PPInstance.PointForPurchase = 5;
        }
        else if (MaxLevelScoreTemp - NowLevelScoreTemp < 20)
        {
            PurchasePopup.PPInstance.PointForPurchase = 2;
        }

        // The point type and price must be set before LevelupByRuby on the popup reads them.
        PurchasePopup.PPInstance.PointType = "lRuby";

        PurchasePopup.PPInstance.LevelupByRuby();
    }

    /// <summary>
    /// Scores at or above the current max, and a zero value, always level up instead of storing the
    /// value, so a call with no value acts as a forced level-up. The key is written only if it
    /// already exists, so this never creates a new pref.
    /// </summary>
    public void SetPrefLevelScore(string Pref, float fltValue = 0)
    {
        // Example: with max 50, a value of 49.5 is stored, while 50 or 0 triggers UserLevelUp,
        // which resets NowLevelScore to 0 and rolls a new max.
        if (fltValue != 0 && fltValue < MaxLevelScoreTemp)
        {
            if (ObscuredPrefs.HasKey(Pref))
            {
                ObscuredPrefs.SetFloat(Pref, fltValue);
            }
        }
        else
        {
            UserLevelUp();
        }

        // Save runs before the reload below, so the labels reflect what UserLevelUp just wrote to
        // prefs, not stale fields.
        ObscuredPrefs.Save(); //저장

        userLevel = ObscuredPrefs.GetInt("UserLevel");
        UserLevelLabel.text = userLevel.ToString();
        ObscuredPrefs.SetInt("UserLevel", userLevel);

        playerRanking = ObscuredPrefs.GetInt("PlayerRanking");
        LilyRankingLabel.text = playerRanking.ToString();
        ObscuredPrefs.SetInt("PlayerRanking", playerRanking);

        // The float score is truncated for display only: 12.9 shows as 12, while the stored float
        // keeps the fraction.
        NowLevelScoreTemp = ObscuredPrefs.GetFloat("NowLevelScore");
        IntNowLevelScoreTemp = (int)NowLevelScoreTemp;
        NowLevelScoreLabel.text = IntNowLevelScoreTemp.ToString();
        ObscuredPrefs.SetFloat("NowLevelScore", NowLevelScoreTemp);

        MaxLevelScoreTemp = ObscuredPrefs.GetFloat("MaxLevelScore");
        IntMaxLevelScoreTemp = (int)MaxLevelScoreTemp;
        MaxLevelScoreLabel.text = IntMaxLevelScoreTemp.ToString();
        ObscuredPrefs.SetFloat("MaxLevelScore", MaxLevelScoreTemp);
    }

    private int LevelRandomNum;

    void SetMaxLevelScore()
    {
        // Random.Range with ints excludes the upper bound, so the new max is 30 to 69 inclusive.
        LevelRandomNum = UnityEngine.Random.Range(30, 70);
        MaxLevelScoreTemp = LevelRandomNum;
        ObscuredPrefs.SetFloat("MaxLevelScore", MaxLevelScoreTemp);
    }

    public void YoonsulFaceRefresh()
    {
        YoonsulFaceSaved = ObscuredPrefs.GetString("YoonsulFace");
        YoonsulFaceSprite.spriteName = YoonsulFaceSaved;
        YoonsulFaceSprite.MakePixelPerfect();
    }

    /// <summary>
    /// Only 1 and 2 map to atlases; any other number leaves the current atlas as it is.
    /// </summary>
    public void ClothAtlasChange(int clothAtlasNum)
    {
        if (clothAtlasNum == 1)
        {
            CharacterManager.CMInstance.NowClothAtlas = "clothAtlas1";
        }
        else if (clothAtlasNum == 2)
        {
            CharacterManager.CMInstance.NowClothAtlas = "clothAtlas2";
        }
    }

    public void ClothChangeActionInLevel()
    {
        if (CharacterManager.CMInstance.NowClothAtlas == "clothAtlas1")
        {
            ObscuredPrefs.SetString("NowClothesAtlas", "clothAtlas1");

            // The outfit pref is kept when the name is empty.
            if (ClothNameInLevel != string.Empty)
            {
                ObscuredPrefs.SetString("NowClothes", ClothNameInLevel);
            }

            CharacterManager.CMInstance.BodySprite.gameObject.SetActive(true);
            CharacterManager.CMInstance.BodySprite2.gameObject.SetActive(false);

            CharacterManager.CMInstance.BodySprite.spriteName = ClothNameInLevel;
            CharacterManager.CMInstance.BodySprite.MakePixelPerfect();
        }
        else if (CharacterManager.CMInstance.NowClothAtlas == "clothAtlas2")
        {
            ObscuredPrefs.SetString("NowClothesAtlas", "clothAtlas2");

            if (ClothNameInLevel != string.Empty)
            {
                ObscuredPrefs.SetString("NowClothes", ClothNameInLevel);
            }

            CharacterManager.CMInstance.BodySprite.gameObject.SetActive(false);
            CharacterManager.CMInstance.BodySprite2.gameObject.SetActive(true);

            CharacterManager.CMInstance.BodySprite2.spriteName = ClothNameInLevel;
            CharacterManager.CMInstance.BodySprite2.MakePixelPerfect();
        }

        // The outfit is written once more through StatTracker, apart from the ObscuredPrefs write
        // above.
        StatTracker.StatInstance.SetPref("NowClothes", ClothNameInLevel);
    }

    void YoonsulClothBasic()
    {
        ClothAtlasChange(1);
        ClothNameInLevel = "cswimsuit";
    }

    public GameObject PurchasePopupLevel;
    public GameObject MessagePopupPurchase;

    void UserLevelUp()
    {
        // Level rises and ranking falls by one per level-up; ranking has no lower bound here, so
        // it can reach zero or below.
        userLevel += 1;
        playerRanking -= 1;
        ObscuredPrefs.SetInt("UserLevel", userLevel);
        ObscuredPrefs.SetInt("PlayerRanking", playerRanking);

        // The score is reset and the new max rolled before any dialogue starts, so a level-up is
        // saved even if a dialogue call fails.
        ObscuredPrefs.SetFloat("NowLevelScore", 0f);

        SetMaxLevelScore();

        // Route and ending are reread from prefs here, because another system may have changed
        // them since Awake.
        RouteName = ObscuredPrefs.GetString("RouteName");
        EndingSceneName = ObscuredPrefs.GetString("EndingSceneName");


        // userLevel has already been incremented, so each branch matches the level just reached
        // minus one, as the level comments note.
        if (userLevel == 1) //레벨 2
        {
            RouteManager.RMInstance.DialogueRun("FirstMeet");

        }
        // This is a new if, not else-if, but the levels are exclusive, so only one branch runs.
        if (userLevel == 2) //레벨 3
        {
            RouteManager.RMInstance.DialogueRun("AboutMatch"); //언제 한다는 툴팁
        }

        else if (userLevel == 3) //레벨 4
        {
            RouteManager.RMInstance.DialogueRun("CoachSkill"); //윤설 실력
            // Applies the basic outfit by setting atlas 1 and the sprite name;
            // ClothChangeActionInLevel is not called here.
            YoonsulClothBasic();
        }

        else if (userLevel == 4) //레벨 5
        {
            RouteManager.RMInstance.DialogueRun("CoachMind"); //정신질문 - 시스템 메시지로 툴팁느낌으로 윤설이 아닌 캐릭터가 질문
            YoonsulClothBasic();
        }

        else if (userLevel == 5) //레벨 6
        {
            RouteManager.RMInstance.DialogueRun("AboutMassage"); //마사지 관련사항 (해피엔딩이라서, 하는 건가)
            UpgradeMatch.UMInstance.GetMatch(2);

        }

        else if (userLevel == 6) //레벨 7
        {
            RouteManager.RMInstance.DialogueRun("ContractCondition"); //계약금과 계약내용

        }

        else if (userLevel == 7) //레벨 8
        {
            RouteManager.RMInstance.DialogueRun("AboutRival"); //상대방에 대한 질문, 수아 이야기!
        }

        else if (userLevel == 8) //레벨 9
        {
            RouteManager.RMInstance.DialogueRun("AboutMatch2"); //2차 매치가 시작됨!! 본격적으로!!
        }

        else if (userLevel == 9) //레벨 10
        {
            RouteManager.RMInstance.DialogueRun("CommonTalk");
            ObscuredPrefs.SetString("YoonsulFace", "ysbasic1");
        }

        else if (userLevel == 10) //레벨 11 //수아가 나타나면, 다른 결말로 가능해짐!
        {
            RouteManager.RMInstance.DialogueRun("AppearSua");
            UpgradeMatch.UMInstance.GetMatch(3);
        }

        else if (userLevel == 11) //레벨 12 //여기서 선택지 나옴 1)율에게 바로 대답해주기 2) 며칠 뒤에 다시 생각해보고 대답하기
        {
            RouteManager.RMInstance.DialogueRun("QuestionSul");
        }

        else if (userLevel == 12) //레벨 13
        {
            RouteManager.RMInstance.DialogueRun("BikiniEvent2");
        }

        else if (userLevel == 13) //레벨 14
        {
            RouteManager.RMInstance.DialogueRun("AppearRoy"); //이 스토리가 지나가면, 이제 룰루 이벤트가 중지됨.
        }

        else if (userLevel == 14) //레벨 15 //매치 개인조련 시작함
        {
            RouteManager.RMInstance.DialogueRun("BeforeMatch");
        }

        else if (userLevel == 15) //레벨 16 //매치 개인조련 끝냄 - 해피엔딩과 수아엔딩으로 갈라지는 기점!
        {
            RouteManager.RMInstance.DialogueRun("AfterMatch");
        }

        else if (userLevel == 16) //레벨 17
        {
            RouteManager.RMInstance.DialogueRun("TalkSua");
        }

        else if (userLevel == 17) //레벨 18
        {
            RouteManager.RMInstance.DialogueRun("MassageTalk"); //코치님 마사지 정보 획득

        }
        else if (userLevel == 18) //레벨 19
        {
            RouteManager.RMInstance.DialogueRun("PleaseSua");

        }

        else if (userLevel == 19) //레벨 20
        {
            RouteManager.RMInstance.DialogueRun("ClothDesigner");

        }

        else if (userLevel == 20) //레벨 21
        {
            RouteManager.RMInstance.DialogueRun("HelpRoi"); //코치님 몰카 발각
            UpgradeMatch.UMInstance.GetMatch(4);
        }

        else if (userLevel == 21) //레벨 22
        {
            RouteManager.RMInstance.DialogueRun("AboutSua"); //이 씬에서 몰래 카메라에 대해 성립됨.
        }

        else if (userLevel == 22) //레벨 23 //여기서부터 루트에 따라 레벨이 업됨.
        {
            //루트가 3가지여서, 씬 이동을 다르게 해야 함. 댕고 솔루션, 인간 솔루션(루아 루트), 막장조련사(진상 루트)
            //행복회로 - 수아의 협조 루트 (중복 불가)
            if (RouteName == "HappyRoute")
            {
                RouteManager.RMInstance.DialogueRun("Lingerie");
            }
            //로맨스 루트 - 율과 조련사 스토리 진행 (중복 불가)
            else if (RouteName == "SuaRoute")
            {
                RouteManager.RMInstance.DialogueRun("ProvSua");
                ObscuredPrefs.SetString("YoonsulFace", "ysnormal");
                SoundManager.SMInstance.BgmChanger("SuaRoute");
            }
            //루트를 가져오지 못했을 때, 예외처리를 위한 기본값 지정.
            else
            {
                // An unknown route is saved as HappyRoute, but the RouteName field itself is not
                // changed in this call; it is reread from prefs on the next level-up.
                ObscuredPrefs.SetString("RouteName", "HappyRoute");
                RouteManager.RMInstance.DialogueRun("Lingerie");
            }
        }

        else if (userLevel == 23) //레벨 24
        {
            //행복회로 - 수아의 협조 루트 (중복 불가)
            if (RouteName == "HappyRoute")
            {
                RouteManager.RMInstance.DialogueRun("SecondMatch");
                SoundManager.SMInstance.BgmChanger("HappyRoute");
            }
            //로맨스 루트 - 율과 조련사 스토리 진행 (중복 불가)
            else if (RouteName == "SuaRoute")
            {
                RouteManager.RMInstance.DialogueRun("SulCheck");
            }
            //루트를 가져오지 못했을 때, 예외처리를 위한 기본값 지정.
            else
            {
                RouteManager.RMInstance.DialogueRun("SecondMatch");
                SoundManager.SMInstance.BgmChanger("HappyRoute");
            }
        }

        else if (userLevel == 24) //레벨 25 //프로포즈 뒤에가 후속편임.
        {
            //행복회로 - 수아의 협조 루트 (중복 불가)
            if (RouteName == "HappyRoute")
            {
                RouteManager.RMInstance.DialogueRun("IngMatch");
            }
            //로맨스 루트 - 율과 조련사 스토리 진행 (중복 불가)
            else if (RouteName == "SuaRoute")
            {
                RouteManager.RMInstance.DialogueRun("SuaProposal"); //수아를 프로포즈하는 이벤트
            }
            //루트를 가져오지 못했을 때, 예외처리를 위한 기본값 지정.
            else
            {
                RouteManager.RMInstance.DialogueRun("IngMatch");
            }
        }

        else if (userLevel == 25) //레벨 26
        {
            //행복회로 - 수아의 협조 루트 (중복 불가)
            if (RouteName == "HappyRoute")
            {
                RouteManager.RMInstance.DialogueRun("EndMatch");
            }
            //로맨스 루트 - 율과 조련사 스토리 진행 (중복 불가)
            else if (RouteName == "SuaRoute")
            {
                RouteManager.RMInstance.DialogueRun("SulCheck2");
            }
            //루트를 가져오지 못했을 때, 예외처리를 위한 기본값 지정.
            else
            {
                RouteManager.RMInstance.DialogueRun("EndMatch");
            }
        }

        else if (userLevel == 26) //레벨 27
        {
            //행복회로 - 수아의 협조 루트 (중복 불가)
            if (RouteName == "HappyRoute")
            {
                RouteManager.RMInstance.DialogueRun("ThanksCoach");
                ObscuredPrefs.SetString("YoonsulFace", "ysbuku");
            }
            //로맨스 루트 - 율과 조련사 스토리 진행 (중복 불가)
            else if (RouteName == "SuaRoute")
            {
                // On SuaRoute from here on, the story also forks on EndingSceneName; any value
                // other than the two checked runs no dialogue.
                if (EndingSceneName == "happyending")
                {
                    RouteManager.RMInstance.DialogueRun("RevengeMatch");
                }
                else if (EndingSceneName == "suaending")
                {
                    RouteManager.RMInstance.DialogueRun("DisappearSul");
                }
            }
            //루트를 가져오지 못했을 때, 예외처리를 위한 기본값 지정.
            else
            {
                RouteManager.RMInstance.DialogueRun("ThanksCoach");
                ObscuredPrefs.SetString("YoonsulFace", "ysbuku");
            }
        }

        else if (userLevel == 27) //레벨 28
        {
            //행복회로 - 수아의 협조 루트 (중복 불가)
            if (RouteName == "HappyRoute")
            {
                RouteManager.RMInstance.DialogueRun("FinalDay");
            }
            //로맨스 루트 - 율과 조련사 스토리 진행 (중복 불가)
            else if (RouteName == "SuaRoute")
            {
                if (EndingSceneName == "happyending")
                {
                    RouteManager.RMInstance.DialogueRun("ReturnHappy");
                    ObscuredPrefs.SetString("YoonsulFace", "ysbasic1");
                }
                else if (EndingSceneName == "suaending")
                {
                    // The ending name must be set before EndingDialoguePlay, which is expected to
                    // read it.
                    EndingManager.EMInstance.EndingNameReceive = "SuaEnding";
                    EndingManager.EMInstance.EndingDialoguePlay();
                    SoundManager.SMInstance.BgmChanger("SuaEnding");
                }
            }
            //루트를 가져오지 못했을 때, 예외처리를 위한 기본값 지정.
            else
            {
                RouteManager.RMInstance.DialogueRun("FinalDay");
            }
        }

        else if (userLevel == 28) //레벨 29
        {
            //행복회로 - 수아의 협조 루트 (중복 불가)
            if (RouteName == "HappyRoute")
            {
                RouteManager.RMInstance.DialogueRun("SulProposal");
            }
            //로맨스 루트 - 율과 조련사 스토리 진행 (중복 불가)
            else if (RouteName == "SuaRoute")
            {
                if (EndingSceneName == "happyending")
                {
                    RouteManager.RMInstance.DialogueRun("Lingerie");
                    SoundManager.SMInstance.BgmChanger("HappyRoute");
                }
            }
            //루트를 가져오지 못했을 때, 예외처리를 위한 기본값 지정.
            else
            {
                RouteManager.RMInstance.DialogueRun("SulProposal");
            }
        }

        else if (userLevel == 29) //레벨 30
        {
            //행복회로 - 수아의 협조 루트 (중복 불가)
            if (RouteName == "HappyRoute")
            {
                RouteManager.RMInstance.DialogueRun("SulThinkHR");
            }

            else if (RouteName == "JinsangRoute")
            {
                RouteManager.RMInstance.DialogueRun("BadCoach");
                ObscuredPrefs.SetString("YoonsulFace", "ysnormal");
                SoundManager.SMInstance.BgmChanger("JingsangRoute");
            }
            else if (RouteName == "SuaRoute")
            {
                if (EndingSceneName == "happyending")
                {
                    RouteManager.RMInstance.DialogueRun("SecondMatch");
                }
            }
            //루트를 가져오지 못했을 때, 예외처리를 위한 기본값 지정.
            else
            {
                RouteManager.RMInstance.DialogueRun("SulThinkHR");
            }
        }

        else if (userLevel == 30) //레벨 31
        {
            //행복회로 - 수아의 협조 루트 (중복 불가)
            if (RouteName == "HappyRoute")
            {
                RouteManager.RMInstance.DialogueRun("SulThinkHR2");
            }

            else if (RouteName == "JinsangRoute")
            {
                RouteManager.RMInstance.DialogueRun("HenSul");
            }
            else if (RouteName == "SuaRoute")
            {
                if (EndingSceneName == "happyending")
                {
                    RouteManager.RMInstance.DialogueRun("IngMatch");
                }
            }
            //루트를 가져오지 못했을 때, 예외처리를 위한 기본값 지정.
            else
            {
                RouteManager.RMInstance.DialogueRun("SulThinkHR2");
            }
        }

        else if (userLevel == 31) //레벨 32
        {
            //행복회로 - 수아의 협조 루트 (중복 불가)
            if (RouteName == "HappyRoute")
            {
                RouteManager.RMInstance.DialogueRun("SulConfession");
            }

            else if (RouteName == "JinsangRoute")
            {
                RouteManager.RMInstance.DialogueRun("TestingSua");
            }
            else if (RouteName == "SuaRoute")
            {

                if (EndingSceneName == "happyending")
                {
                    RouteManager.RMInstance.DialogueRun("EndMatch");
                }
            }
            //루트를 가져오지 못했을 때, 예외처리를 위한 기본값 지정.
            else
            {
                RouteManager.RMInstance.DialogueRun("SulConfession");
            }
        }

        else if (userLevel == 32) //레벨 33
        {
            //행복회로 - 수아의 협조 루트 (중복 불가)
            if (RouteName == "HappyRoute")
            {
                RouteManager.RMInstance.DialogueRun("BabyBird");
            }

            else if (RouteName == "JinsangRoute")
            {
                RouteManager.RMInstance.DialogueRun("AfterTest");
            }
            else if (RouteName == "SuaRoute")
            {
                if (EndingSceneName == "happyending")
                {
                    RouteManager.RMInstance.DialogueRun("ThanksCoach");
                }
            }
            //루트를 가져오지 못했을 때, 예외처리를 위한 기본값 지정.
            else
            {
                RouteManager.RMInstance.DialogueRun("BabyBird");
            }
        }

        else if (userLevel == 33) //레벨 34
        {
            //행복회로 - 수아의 협조 루트 (중복 불가)
            if (RouteName == "HappyRoute")
            {
                //해피엔딩 오브젝트 불러오기
                EndingManager.EMInstance.EndingNameReceive = "HappyEnding";
                EndingManager.EMInstance.EndingDialoguePlay();
                SoundManager.SMInstance.BgmChanger("HappyEnding");
            }

            else if (RouteName == "JinsangRoute")
            {
                //진상 엔딩으로 가기 위한 다이얼로그
                RouteManager.RMInstance.DialogueRun("BadEnding1");
            }
            else if (RouteName == "SuaRoute")
            {
                if (EndingSceneName == "happyending")
                {
                    RouteManager.RMInstance.DialogueRun("FinalDay");
                }
            }
            //루트를 가져오지 못했을 때, 예외처리를 위한 기본값 지정.
            else
            {
                EndingManager.EMInstance.EndingNameReceive = "HappyEnding";
                EndingManager.EMInstance.EndingDialoguePlay();
                SoundManager.SMInstance.BgmChanger("HappyEnding");
            }
        }

        else if (userLevel == 34) //레벨 35
        {
            //행복회로 - 수아의 협조 루트 (중복 불가)
            if (RouteName == "HappyRoute")
            {
            }

            else if (RouteName == "JinsangRoute")
            {
                //진상 엔딩으로 가기 위한 오브젝트 불러오기

                SoundManager.SMInstance.BgmChanger("JingsangEnding");
                EndingManager.EMInstance.EndingNameReceive = "JinsangEnding";
                EndingManager.EMInstance.EndingDialoguePlay();
            }
            else if (RouteName == "SuaRoute")
            {
                if (EndingSceneName == "happyending")
                {
                    RouteManager.RMInstance.DialogueRun("SulProposal");
                }
            }
        }

        else if (userLevel == 35) //레벨 36
        {
            if (RouteName == "SuaRoute")
            {
                RouteManager.RMInstance.DialogueRun("SulThinkHR");

            }

            else if (RouteName == "JinsangRoute")
            {
                RouteManager.RMInstance.DialogueRun("BadCoach");
            }
        }

        else if (userLevel == 36) //레벨 37
        {
            if (RouteName == "SuaRoute")
            {
                RouteManager.RMInstance.DialogueRun("SulThinkHR2");
            }

            else if (RouteName == "JinsangRoute")
            {
                RouteManager.RMInstance.DialogueRun("HenSul");
            }
        }

        else if (userLevel == 37) //레벨 38
        {
            if (RouteName == "SuaRoute")
            {
                RouteManager.RMInstance.DialogueRun("SulConfession");
            }

            else if (RouteName == "JinsangRoute")
            {
                RouteManager.RMInstance.DialogueRun("TestingSua");
            }
        }

        else if (userLevel == 38) //레벨 39
        {
            if (RouteName == "SuaRoute")
            {
                RouteManager.RMInstance.DialogueRun("BabyBird");
            }

            else if (RouteName == "JinsangRoute")
            {
                RouteManager.RMInstance.DialogueRun("AfterTest");
            }
        }

        else if (userLevel == 39) //레벨 40
        {
            if (RouteName == "SuaRoute")
            {
                EndingManager.EMInstance.EndingNameReceive = "HappyEnding";
                EndingManager.EMInstance.EndingDialoguePlay();
                SoundManager.SMInstance.BgmChanger("HappyEnding");
            }

            else if (RouteName == "JinsangRoute")
            {
                RouteManager.RMInstance.DialogueRun("BadEnding1");
            }
        }

        else if (userLevel == 40) //레벨 41
        {
            if (RouteName == "SuaRoute")
            {
                //아무것도 해줄 필요가 없음
            }

            else if (RouteName == "JinsangRoute")
            {
                ObscuredPrefs.SetString("EndingSceneName", "JinsangEnding");
                Debug.Log("Ending Scene Load : Bad Ending");
                SoundManager.SMInstance.BgmChanger("JingsangEnding");
                EndingManager.EMInstance.EndingNameReceive = "JinsangEnding";
                EndingManager.EMInstance.EndingDialoguePlay();
            }
        }
    }
}
