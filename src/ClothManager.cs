/*
 * Keeps a static reference to the first instance so other scripts can reach its panels, and opens
 * or closes a collection popup by toggling them. Opening shows the popup and its type list and
 * asks the ending manager to check endings. Closing hides all four panels, so the popup always
 * reopens on the type list.
 */
using UnityEngine;

public class ClothManager : MonoBehaviour {
	public static ClothManager ClothMInstance;
	public GameObject CollectionPopupWindow;
	public GameObject CollectionTypeList;
	public GameObject CollectionList;
	public GameObject EndingClearList;
	
	
	void Awake(){
		// Only the first instance to wake is stored; later instances leave the static reference
		// unchanged.
		if(ClothMInstance == null){
			ClothMInstance = this;
		}
		
	}
	
	
	public void CollectionPopupOpen (){
		SoundManager.SMInstance.ButtonClickSoundPlay();
		CollectionPopupWindow.SetActive(true);
		CollectionTypeList.SetActive(true);
		EndingManager.EMInstance.EndingListCheck();
	}
	
	public void CollectionPopupClose (){
		SoundManager.SMInstance.ButtonClickSoundPlay();
		CollectionPopupWindow.SetActive(false);
		CollectionList.SetActive(false);
		EndingClearList.SetActive(false);
		CollectionTypeList.SetActive(false);
	}
	

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
