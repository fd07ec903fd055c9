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
		StageDataTemplate StgDta = GameObject.FindGameObjectWithTag("StageData").GetComponent<StageDataTemplate>();
		Texture tex = StgDta.TalkCharacter;
		CharacterTexture.guiTexture.texture = tex;
	}

	public void ShowFrame( bool flag ){
		if (flag) {
			StageDataTemplate StgDta = GameObject.FindGameObjectWithTag("StageData").GetComponent<StageDataTemplate>();
			if(StgDta.IsTalk){
				this.gameObject.SetActiveRecursively(true);
			}else{
				this.gameObject.SetActiveRecursively(false);
			}
		} else {
			this.gameObject.SetActiveRecursively(false);
		}
	}
}
