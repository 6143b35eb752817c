/*
 * A single shared popup confirms spending of stored energy or rubies on energy slots, clothes or
 * level score. Callers set PointForPurchase, and for some purchases PointType and the cloth
 * fields, before they open the popup. PurchaseAction then branches on PointType, compares the cost
 * with the balance read from ObscuredPrefs, writes the new values through StatTracker or
 * LevelSystem and switches the popup to a completed or failed state. PurchasePopupClose restores
 * the widgets for the next use.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PurchasePopup : MonoBehaviour
{
	/// <summary>
	/// Only the first instance to wake is stored here, and later instances leave it unchanged.
	/// </summary>
	public static PurchasePopup PPInstance;
	public GameObject PurchasePopupSelf;
	public string PointType;
	public int PointForPurchase;
	public UILabel PurchaseMent;
	public UILabel LevelUpMent;
	public UILabel PointTypeLabel;
	public UILabel PointForPurchaseLabel;
	public UILabel EndingText;
	public UISprite PurchaseBt;
	public UISprite PurchaseCancelBt;
	public UISprite ConfirmBt;
	public UISprite[] NeedPointMark;
	public UILabel[] CompeletePurchaseText;
	/// <summary>
	/// Slot number that indexes NeedPointMark and CompeletePurchaseText at ActivatedEnergyNum - 2,
	/// so slot 4 maps to index 2. A value below 2 or past the end of the arrays throws.
	/// </summary>
	public int ActivatedEnergyNum;
	/// <summary>
	/// Name of the pref key that is set to 1 once the cloth is bought.
	/// </summary>
	public string PurchaseClothName;
	/// <summary>
	/// Zero-based index into ClothNeedPointMark and ClothCompeletePurchaseText, used as it stands.
	/// </summary>
	public int ClothNumberCheck;
	public UISprite[] ClothNeedPointMark;
	public UILabel[] ClothCompeletePurchaseText;

	//비용결제
	private int LoadingEnergyNum;
	/// <summary>
	/// Working values that each PurchaseAction overwrites. They carry nothing from one call to the
	/// next.
	/// </summary>
	private int PSumEnergyPoint;
	private int LoadingRubyNum;
	private int PSumRubyPoint;
	private float CurrentLevelScore;
	private float SumLevelScore;
	void Awake()
	{
		if (PPInstance == null)
		{
			PPInstance = this;
		}
	}

	public void PurchasePopupOpen(string ItemType, int ItemNumbering)
	{
		PurchaseMent.gameObject.SetActive(true);
		LevelUpMent.gameObject.SetActive(false);
		// The label shows PointForPurchase as it is at this moment, so the caller must set the
		// price before opening the popup.
		PointForPurchaseLabel.text = PointForPurchase.ToString();
		PointType = ItemType;
		ActivatedEnergyNum = ItemNumbering;
		if (ItemType == "Energy")
		{
			PointTypeLabel.text = "Energy";
		}
		else if (ItemType == "Ruby")
		{
			PointTypeLabel.text = "Ruby";
		}
	}

	public void LevelupByRuby()
	{
		PurchaseMent.gameObject.SetActive(false);
		LevelUpMent.gameObject.SetActive(true);
		PointTypeLabel.text = "Ruby";
		PointForPurchaseLabel.text = PointForPurchase.ToString();
	}

	/// <summary>
	/// The parameter hides the PointType field. It only chooses the label, and the cRuby branch of
	/// PurchaseAction reads the field, which the caller has to set itself.
	/// </summary>
	public void ClothPurchasePopupOpen(string PointType)
	{
		PurchaseMent.gameObject.SetActive(true);
		LevelUpMent.gameObject.SetActive(false);
		PointForPurchaseLabel.text = PointForPurchase.ToString();

		if (PointType == "cEnergy")
		{
			PointTypeLabel.text = "Enegy";
		}
		else if (PointType == "cRuby")
		{
			PointTypeLabel.text = "Ruby";
		}
	}

	public void PurchaseAction()
	{
		SoundManager.SMInstance.ButtonClickSoundPlay();
		// Energy, like rubies below, is spent only when the cost fits the balance.
		if (PointType == "Energy" && PointForPurchase > ObscuredPrefs.GetInt("EnergyPoints"))
		{
			PurchaseFailAction();
		}
		else if (PointType == "Energy")
		{
			// Energy slot purchases and ruby slot purchases both record the slot in EnergySystem
			// and save it under EnergyGetNums.
			EnergySystem.ESInstance.EnergyGetNum = ActivatedEnergyNum;
			StatTracker.StatInstance.SetPref("EnergyGetNums", ActivatedEnergyNum);

			LoadingEnergyNum = ObscuredPrefs.GetInt("EnergyPoints");
			// With a balance of 10 and a cost of 4, 6 is saved. A cost equal to the balance passes
			// the check and leaves 0.
			PSumEnergyPoint = LoadingEnergyNum - PointForPurchase;
			StatTracker.StatInstance.SetPref("EnergyPoints", PSumEnergyPoint);

			NeedPointMark[ActivatedEnergyNum - 2].gameObject.SetActive(false);
			CompeletePurchaseText[ActivatedEnergyNum - 2].gameObject.SetActive(true);
			PurchaseLastAction();
		}
		else if (PointType == "Ruby")
		{
			LoadingRubyNum = ObscuredPrefs.GetInt("MpScores");
			// Rubies are stored under MpScores, and the check uses <=, so the exact balance is
			// enough to buy.
			if (PointForPurchase <= LoadingRubyNum)
			{
				EnergySystem.ESInstance.EnergyGetNum = ActivatedEnergyNum;
				StatTracker.StatInstance.SetPref("EnergyGetNums", ActivatedEnergyNum);

				PSumRubyPoint = LoadingRubyNum - PointForPurchase;
				StatTracker.StatInstance.SetPref("MpScores", PSumRubyPoint);
				NeedPointMark[ActivatedEnergyNum - 2].gameObject.SetActive(false);
				CompeletePurchaseText[ActivatedEnergyNum - 2].gameObject.SetActive(true);
				PurchaseLastAction();
			}
			else
			{
				PurchaseFailAction();
			}
		}
		else if (PointType == "cRuby")
		{
			LoadingRubyNum = ObscuredPrefs.GetInt("MpScores");
			if (PointForPurchase <= LoadingRubyNum)
			{
				StatTracker.StatInstance.SetPref(PurchaseClothName, 1);
				PSumRubyPoint = LoadingRubyNum - PointForPurchase;
				StatTracker.StatInstance.SetPref("MpScores", PSumRubyPoint);
				ClothNeedPointMark[ClothNumberCheck].gameObject.SetActive(false);
				ClothCompeletePurchaseText[ClothNumberCheck].gameObject.SetActive(true);

				PurchaseLastAction();
			}
			else
			{
				PurchaseFailAction();
			}
		}
		else if (PointType == "lRuby")
		{
			LoadingRubyNum = ObscuredPrefs.GetInt("MpScores");
			if (PointForPurchase <= LoadingRubyNum)
			{
				CurrentLevelScore = ObscuredPrefs.GetFloat("NowLevelScore");
				// A level purchase adds a fixed 200 to the stored level score, so 150 becomes 350.
				SumLevelScore = CurrentLevelScore + 200;
				LevelSystem.LevelInstance.SetPrefLevelScore("NowLevelScore", SumLevelScore);
				PSumRubyPoint = LoadingRubyNum - PointForPurchase;
				StatTracker.StatInstance.SetPref("MpScores", PSumRubyPoint);

				// Unlike the other successful branches, this one closes the popup at once and does
				// not show the confirm state.
				PurchasePopupClose();
			}
			else
			{
				PurchaseFailAction();
			}
		}
		else if (PointType == "cEnergy")
		{

		}
	}

	/// <summary>
	/// Hides the price and both buttons and leaves only ConfirmBt, and the popup stays like this
	/// until PurchasePopupClose puts the widgets back.
	/// </summary>
	private void PurchaseLastAction()
	{
		PointTypeLabel.gameObject.SetActive(false);
		PointForPurchaseLabel.gameObject.SetActive(false);
		EndingText.gameObject.SetActive(false);
		PurchaseBt.gameObject.SetActive(false);
		PurchaseCancelBt.gameObject.SetActive(false);
		ConfirmBt.gameObject.SetActive(true);
		PurchaseMent.text = "The item purchase has been completed.";
	}

	private void PurchaseFailAction()
	{
		PointTypeLabel.gameObject.SetActive(false);
		PointForPurchaseLabel.gameObject.SetActive(false);
		EndingText.gameObject.SetActive(false);
		PurchaseBt.gameObject.SetActive(false);
		PurchaseCancelBt.gameObject.SetActive(false);
		ConfirmBt.gameObject.SetActive(true);
		// The lRuby message goes to LevelUpMent because LevelupByRuby shows that label and hides
		// PurchaseMent.
		if (PointType == "lRuby")
		{
			LevelUpMent.text = "To purchase requires more rubies.";
		}
		else if (PointType == "Energy")
		{
			PurchaseMent.text = "To purchase requires more Energy.";
		}
		else
		{
			PurchaseMent.text = "To purchase requires more rubies.";
		}
	}

	public void PurchaseActionBodyTouch()
	{
	}

	/// <summary>
	/// Puts back every widget that PurchaseLastAction and PurchaseFailAction hide, then resets the
	/// prompts before hiding the popup.
	/// </summary>
	public void PurchasePopupClose()
	{
		SoundManager.SMInstance.ButtonClickSoundPlay();
		PointTypeLabel.gameObject.SetActive(true);
		PointForPurchaseLabel.gameObject.SetActive(true);
		EndingText.gameObject.SetActive(true);
		PurchaseBt.gameObject.SetActive(true);
		PurchaseCancelBt.gameObject.SetActive(true);
		ConfirmBt.gameObject.SetActive(false);
		// Both texts are reset here because the success and failure paths overwrite them, and the
		// open methods only toggle which label is visible.
		PurchaseMent.text = "Would you like to buy your chosen item?";
		LevelUpMent.text = "Level up now with rubies?";
		PurchasePopupSelf.SetActive(false);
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
