/*
 * Swaps the character's face sprite between two sprite names on each call, resizing it to
 * pixel-perfect each time, and starts one fixed talk entry through the talk system.
 */
using UnityEngine;

public class CollectionSystem : MonoBehaviour {
	/// <summary>
	/// Starts false, so the first swap sets the alternate sprite.
	/// </summary>
	bool FaceChanged;
	
	
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void SwapTest (){
		if(FaceChanged==false){
			CharacterManager.CMInstance.FaceSprite.spriteName = "swaptest";
			CharacterManager.CMInstance.FaceSprite.MakePixelPerfect();
			FaceChanged =true;
		}else{
			CharacterManager.CMInstance.FaceSprite.spriteName = "basic";
			CharacterManager.CMInstance.FaceSprite.MakePixelPerfect();
			FaceChanged =false;
		}
		
	}
	
	public void TalkTest(){
		TalkSystem.TSInstance.TalkNum = "Talk2";
		TalkSystem.TSInstance.TalkEvent();
	}
}
