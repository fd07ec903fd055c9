/*
 * Controls the talk frame: Start clears the text and loads the stage's talk character portrait. It
 * reports Next and Skip touches and shows the frame only when asked and the stage's IsTalk flag is
 * set.
 */
using UnityEngine;

public class TalkManager : MonoBehaviour {

	[SerializeField]
	public GameObject ButtonNext;

	[SerializeField]
	public GameObject ButtonSkip;

	[SerializeField]
	public GameObject TextTalk;

	[SerializeField]
	public GameObject CharacterTexture;

	void Start(){
		setTalkText(string.Empty);
		setCharacterTexture();
	}

	public bool updateButtonByNext(){
		return ButtonNext.GetComponent<ButtonRequester>().updateRequest();
	}

	public bool updateButtonBySkip(){
		return ButtonSkip.GetComponent<ButtonRequester>().updateRequest();
	}

	public void setTalkText( string text ){
		TextTalk.guiText.text = text;
	}

	public void setCharacterTexture(){
		StageDataTemplate stageData = GameObject.FindGameObjectWithTag("StageData").GetComponent<StageDataTemplate>();
		CharacterTexture.guiTexture.texture = stageData.TalkCharacter;
	}

	public void ShowFrame( bool flag ){
		if (flag) {
			StageDataTemplate stageData = GameObject.FindGameObjectWithTag("StageData").GetComponent<StageDataTemplate>();
			// A stage without talk keeps the frame hidden even when showing is requested.
			if(stageData.IsTalk){
				this.gameObject.SetActiveRecursively(true);
			}else{
				this.gameObject.SetActiveRecursively(false);
			}
		} else {
			this.gameObject.SetActiveRecursively(false);
		}
	}
}
