/*
 * Restores the character's saved outfit at load. Awake reads the atlas and sprite names saved
 * under NowClothesAtlas and NowClothes and shows the outfit on the body sprite for that atlas;
 * ClothChangePopup later changes the same sprites through CMInstance.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CharacterManager : MonoBehaviour {

    public static CharacterManager CMInstance;


    public UISprite FaceSprite;
    public UISprite BodySprite;
    public UISprite BodySprite2;

    public string NowClothAtlas;
    public string NowCloth;

    private void Awake()
    {
        // Only the first instance registers, but every instance still runs the rest of Awake on
        // its own sprites.
        if (CMInstance==null)
        {
            CMInstance = this;
        }

        NowClothAtlas = ObscuredPrefs.GetString("NowClothesAtlas");
        NowCloth = ObscuredPrefs.GetString("NowClothes");

        Debug.Log(NowCloth);

        // With no saved value or an unknown atlas name neither branch runs, and the sprites stay
        // as set in the scene.
        if (NowClothAtlas == "clothAtlas1")
        {
         
            BodySprite.gameObject.SetActive(true);
            BodySprite2.gameObject.SetActive(false);

            BodySprite.spriteName = NowCloth;
            BodySprite.MakePixelPerfect();//비율 유지
        }
        else if (NowClothAtlas == "clothAtlas2")
        {
     
            BodySprite.gameObject.SetActive(false);
            BodySprite2.gameObject.SetActive(true);

            BodySprite2.spriteName = NowCloth;
            BodySprite2.MakePixelPerfect();
        }
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
