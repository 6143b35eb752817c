using UnityEngine;

public class UpgradeMatch : MonoBehaviour
{
	public static UpgradeMatch UMInstance;
	// Use this for initialization
	void Awake()
	{
		if (UMInstance == null)
		{
			UMInstance = this;
		}
	}

	/// <summary>
	/// Writes only if "RivalGetNums" already exists, which ResetAllPrefs ensures.
	/// </summary>
	public void GetMatch(int UnlockMatchType)
	{
		StatTracker.StatInstance.SetPref("RivalGetNums", UnlockMatchType);
	}
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
