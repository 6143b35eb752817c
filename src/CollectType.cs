using UnityEngine;


/// <summary>
/// One button in the collection type list; each button sets CollectionTypeName in the inspector.
/// </summary>
public class CollectType : MonoBehaviour {

	public static CollectType CTInstance;
	
	public string CollectionTypeName;
	
	void Awake(){
		// Only the first button becomes CTInstance; SelectCollectionType reads the field on this
		// component, not the shared instance.
		if(CTInstance == null){
			CTInstance = this;
		}
		
	}
	
	// collect type 선택
	public void SelectCollectionType (){
		SoundManager.SMInstance.ButtonClickSoundPlay();
		// 옷데이터 선택시
		if(CollectionTypeName =="Cloth"){
			ClothManager.ClothMInstance.CollectionTypeList.SetActive(false);
			ClothManager.ClothMInstance.CollectionList.SetActive(true);
		}
		// 엔딩데이터 선택시
		else if(CollectionTypeName == "Ending"){
			ClothManager.ClothMInstance.CollectionTypeList.SetActive(false);
			ClothManager.ClothMInstance.EndingClearList.SetActive(true);
		}
		
	}
	
	
	
	
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
