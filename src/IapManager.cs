/*
 * Sets up the Prime31 Google Play billing plugin at Start with a license key and asks it about
 * three ruby products. The UI buttons open and close the shop popup and each purchase button
 * starts a purchase of one of those products.
 */
using UnityEngine;

public class IapManager : MonoBehaviour
{
	public GameObject ShopPopupUi;

	// Use this for initialization
	void Start()
	{
		string publicKey = "your public key from the Android developer portal here";
		publicKey = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
		Prime31.GoogleIAB.init(publicKey);

		// These three SKU strings are repeated in PurchaseItem1 to PurchaseItem3, so a renamed
		// product has to be changed in both places.
		string[] skus = { "ruby_100", "ruby_300", "ruby_1000" };
		Prime31.GoogleIAB.queryInventory(skus);
	}

	public void OpenShopPopup()
	{
		ShopPopupUi.SetActive(true);
		// SoundManager.SMInstance is assigned in SoundManager.Awake, so a SoundManager must be
		// present in the scene before these buttons are used.
		SoundManager.SMInstance.ButtonClickSoundPlay();
	}

	public void CloseShopPopup()
	{
		ShopPopupUi.SetActive(false);
	}

	public void PurchaseItem1()
	{
		SoundManager.SMInstance.ButtonClickSoundPlay();
		Prime31.GoogleIAB.purchaseProduct("ruby_100");
	}

	public void PurchaseItem2()
	{
		SoundManager.SMInstance.ButtonClickSoundPlay();
		Prime31.GoogleIAB.purchaseProduct("ruby_300");
	}

	public void PurchaseItem3()
	{
		SoundManager.SMInstance.ButtonClickSoundPlay();
		Prime31.GoogleIAB.purchaseProduct("ruby_1000");
	}

	public void PurchaseClear()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}
}
