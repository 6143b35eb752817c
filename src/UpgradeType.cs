/*
 * Switches the upgrade popup from its type list to the list named by UpgradeTypeName.
 */
using UnityEngine;

public class UpgradeType : MonoBehaviour
{
	public static UpgradeType UTInstance;

	public string UpgradeTypeName;
	// Use this for initialization
	void Awake()
	{
		if (UTInstance == null)
		{
			UTInstance = this;
		}
	}

	public void SelectUpgradeType()
	{
		SoundManager.SMInstance.ButtonClickSoundPlay();
		// Energy and Match swap lists on UpgradeSystem; BodyTouch and any other name only play the
		// click sound.
		if (UpgradeTypeName == "Energy")
		{
			UpgradeSystem.USInstance.UpgradeTypeList.SetActive(false);
			UpgradeSystem.USInstance.UpgradeListEnergy.SetActive(true);
		}
		else if (UpgradeTypeName == "Match")
		{
			UpgradeSystem.USInstance.UpgradeTypeList.SetActive(false);
			UpgradeSystem.USInstance.UPgradeListMatch.SetActive(true);
		}
		else if (UpgradeTypeName == "BodyTouch")
		{

		}
	}
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
