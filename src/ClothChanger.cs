/*
 * Backs one clothing item button. The ObscuredPrefs int stored under BodySpriteName is the owned
 * flag: Start shows the price and, when the flag is 1, replaces the price group with the purchased
 * label. ClothPurchaseCheck opens the purchase popup with this item's details if it is not owned,
 * otherwise the change popup with its atlas and sprite names.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ClothChanger : MonoBehaviour
{

    public string BodySpriteAtlasName = null;
    public string BodySpriteName = null;

    public string TypeOfNeedPoint;
    public int NeedPointForCloth;

    public int ClothNumbering;

    public UILabel NeedPointForClothLabel;
    public UISprite NeedPointForClothGroup;
    public UILabel CompletePurchaseClothLabel;

    public GameObject PurchasePopupCloth;
    public GameObject ClothChangePopupObj;

    private void Awake()
    {
    }


    public void ClothPurchaseCheck()//구매하려는 의상
    {
        SoundManager.SMInstance.ButtonClickSoundPlay();

        // A nonzero value counts as owned here, while RefreshAction shows the purchased label only
        // for exactly 1.
        int CPC = ObscuredPrefs.GetInt(BodySpriteName);

        if (CPC == 0)//구매안했느냐?
        {
            PurchasePopupCloth.SetActive(true);

            PurchasePopup.PPInstance.PurchaseClothName = BodySpriteName;
            PurchasePopup.PPInstance.ClothNumberCheck = ClothNumbering;

            // Price and point type are set before ClothPurchasePopupOpen, which also receives the
            // point type as its argument.
            PurchasePopup.PPInstance.PointForPurchase = NeedPointForCloth;
            PurchasePopup.PPInstance.PointType = TypeOfNeedPoint;
            PurchasePopup.PPInstance.ClothPurchasePopupOpen(TypeOfNeedPoint);
        }
        else//구매했느냐?
        {
            Debug.Log("이미 구매한 의상입니다.");


            ClothChangePopupObj.SetActive(true);

            ClothChangePopup.CCPInstance.ReceiveClothAtlasName = BodySpriteAtlasName;
            ClothChangePopup.CCPInstance.ReceiveClothName = BodySpriteName;
        }


    }


    // Use this for initialization
    void Start()
    {
        NeedPointForClothLabel.text = NeedPointForCloth.ToString();

        RefreshAction();
    }

    /// <summary>
    /// Called only from Start, so it reflects the owned flag as it was when this item started.
    /// </summary>
    void RefreshAction()
    {
        int CPCApply = ObscuredPrefs.GetInt(BodySpriteName);
        if (CPCApply == 1)
        {
            NeedPointForClothGroup.gameObject.SetActive(false);
            CompletePurchaseClothLabel.gameObject.SetActive(true);

        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
