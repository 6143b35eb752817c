/*
 * Handles one energy upgrade step. Start shows its cost and marks the step complete if it is
 * already owned. PurchaseCheck plays the click sound, then opens the purchase popup with the cost
 * or shows a failure message. Both compare UnlockEnergyType against EnergySystem's EnergyGetNum,
 * and the purchase check also reads the balance from StatTracker.
 */
using UnityEngine;

public class UpgradeEnergy : MonoBehaviour
{
	public static UpgradeEnergy UEInstance;

	public GameObject MessagePopupPurchase;
	public UILabel PurchaseFailMent;

	public int UnlockEnergyType;
	public UILabel CompleteText;
	public string PurchasePointType;
	public int NeedMP;
	public UILabel NeedMPText;
	public UISprite NeedMPIcon;
	public GameObject PurchasePopupReady;

	// Use this for initialization
	void Awake()
	{
		if (UEInstance == null)
		{
			UEInstance = this;
		}
	}

	public void PurchaseCheck()
	{
		SoundManager.SMInstance.ButtonClickSoundPlay();

		// The difference must be under 2, so only the next unowned step or an owned one passes;
		// with an EnergyGetNum of 1, step 3 gives 2 and is refused.
		if (UnlockEnergyType - EnergySystem.ESInstance.EnergyGetNum < 2) //현재 단계에서만 구입하도록 유도
		{
			// The purchase proceeds only for an unowned step when the balance of its point type
			// (energy or rubies) covers NeedMP.
			int held = PurchasePointType == "Energy" ? StatTracker.StatInstance.EnergyScoreTemp : StatTracker.StatInstance.MpScoreLoad;
			if (UnlockEnergyType > EnergySystem.ESInstance.EnergyGetNum && NeedMP <= held)
			{
				PurchasePopupReady.SetActive(true);
				PurchasePopup.PPInstance.PointForPurchase = NeedMP;
				PurchasePopup.PPInstance.PurchasePopupOpen(PurchasePointType, UnlockEnergyType);
			}
			else if (UnlockEnergyType <= EnergySystem.ESInstance.EnergyGetNum)
			{
				MessagePopupPurchase.SetActive(true);
				PurchaseFailMent.text = "Already purchased the item.";
			}
			else if (NeedMP > held)
			{
				MessagePopupPurchase.SetActive(true);
				if (PurchasePointType == "Energy")
				{
					PurchaseFailMent.text = "To purchase requires more Energy.";
				}
				else if (PurchasePointType == "Ruby")
				{
					PurchaseFailMent.text = "To purchase requires more rubies.";
				}
			}
		}
		else
		{
			MessagePopupPurchase.SetActive(true);
			PurchaseFailMent.text = "Please purchase an item\nin front of the first.";
		}
	}
	public void ClickTest()
	{
	}

	void Start()
	{
		NeedMPText.text = NeedMP.ToString();
		
		RefreshAction();
	}

	private void RefreshAction()
	{
		// A difference below 1 means the step is owned, so the cost icon is hidden and the
		// complete text is shown.
		if (UnlockEnergyType - EnergySystem.ESInstance.EnergyGetNum < 1)
		{
			NeedMPIcon.gameObject.SetActive(false);
			CompleteText.gameObject.SetActive(true);
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
}
