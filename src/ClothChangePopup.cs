/*
 * Confirms a clothing change. ClothChanger fills ReceiveClothAtlasName and ReceiveClothName on
 * CCPInstance and opens the popup; ClothChangeBT then closes the collection windows, spawns an
 * effect and, 0.2 seconds later, applies the outfit. ClothChangeAction switches the matching body
 * sprite on CharacterManager and saves the choice under the keys CharacterManager reads at load.
 */
using UnityEngine;

public class ClothChangePopup : MonoBehaviour {

    public static ClothChangePopup CCPInstance;

    public GameObject ClothChangePopupSelf;

    /// <summary>
    /// Set by ClothChanger before the popup opens and read only when ClothChangeAction runs.
    /// </summary>
    public string ReceiveClothAtlasName;
    public string ReceiveClothName;

    private void Awake()
    {
        if (CCPInstance == null)//처음에 CCPInstance가  비어있을 때 일단 인스턴트를 넣어주고
        {                     // 자신의 컴포넌트가 Instance에 할당되도록 한다.
            CCPInstance = this;
        }            
    }

    public void ClothChangeBT()
    {
        SoundManager.SMInstance.ButtonClickSoundPlay();

        ClothManager.ClothMInstance.CollectionPopupWindow.SetActive(false);
        ClothManager.ClothMInstance.CollectionList.SetActive(false);

        EffectSystem.EFInstance.ClothEffectSpawn();
        ClothChangePopupSelf.SetActive(false);

        // Invoke finds the method by name, so the string must match ClothChangeAction exactly.
        Invoke("ClothChangeAction" , 0.2f);
    }

    void ClothChangeAction()
    {
        SoundManager.SMInstance.ClothChangeSoundPlay();

        // Same two-sprite rule as CharacterManager.Awake: an atlas name other than these two
        // changes no sprite and saves nothing in these branches.
        if (ReceiveClothAtlasName == "clothAtlas1")
        {
            CharacterManager.CMInstance.BodySprite.gameObject.SetActive(true);
            CharacterManager.CMInstance.BodySprite2.gameObject.SetActive(false);

            CharacterManager.CMInstance.BodySprite.spriteName = ReceiveClothName;
            CharacterManager.CMInstance.BodySprite.MakePixelPerfect();//비율 유지

            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("NowClothesAtlas", "clothAtlas1");
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("NowClothes", ReceiveClothName);


        }
        else if (ReceiveClothAtlasName == "clothAtlas2")
        {
            CharacterManager.CMInstance.BodySprite.gameObject.SetActive(false);
            CharacterManager.CMInstance.BodySprite2.gameObject.SetActive(true);

            CharacterManager.CMInstance.BodySprite2.spriteName = ReceiveClothName;
            CharacterManager.CMInstance.BodySprite2.MakePixelPerfect();

            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("NowClothesAtlas", "clothAtlas2");
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("NowClothes", ReceiveClothName);
        }


        // Runs after either branch, and also when neither matched, passing the same keys and
        // values to StatTracker.SetPref.
        StatTracker.StatInstance.SetPref("NowClothesAtlas", ReceiveClothAtlasName);
        StatTracker.StatInstance.SetPref("NowClothes", ReceiveClothName);
    }

    public void PopupClose()
    {
        SoundManager.SMInstance.ButtonClickSoundPlay();
        ClothChangePopupSelf.SetActive(false);
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
