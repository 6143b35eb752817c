/*
 * Opens and closes the upgrade popup, starting on the type list; UpgradeType switches from that
 * list to the energy or match list.
 */
using UnityEngine;

public class UpgradeSystem : MonoBehaviour
{
	public static UpgradeSystem USInstance;

	public GameObject UpgradePopupWindow;
	public GameObject UpgradeTypeList;

	public GameObject UpgradeListEnergy;
	public GameObject UPgradeListMatch;
	// Use this for initialization
	void Awake()
	{
		if (USInstance == null)
		{
			USInstance = this;
		}
	}


	public void UpgradePopupOpen()
	{
		SoundManager.SMInstance.ButtonClickSoundPlay();
		UpgradePopupWindow.SetActive(true);
		UpgradeTypeList.SetActive(true);
	}
	/// <summary>
	/// Also hides both lists, so the next open starts again on the type list.
	/// </summary>
	public void UpgradePopupClose()
	{
		SoundManager.SMInstance.ButtonClickSoundPlay();
		UpgradePopupWindow.SetActive(false);
		UpgradeTypeList.SetActive(false);
		UpgradeListEnergy.SetActive(false);
		UPgradeListMatch.SetActive(false);
	}

	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
