/*
 * Reports whether the Yes or No button of the retry tab was touched, by asking each button's
 * ButtonRequester.
 */
using UnityEngine;

public class RetryTabManager : MonoBehaviour {

	/*
	 * ボタンオブジェクトを取得
	 */
	[SerializeField]
	public GameObject YesButton;
	
	[SerializeField]
	public GameObject NoButton;

	public bool updateYesButton(){
		return YesButton.GetComponent<ButtonRequester>().updateRequest();		
	}
	public bool updateNoButton(){
		return NoButton.GetComponent<ButtonRequester>().updateRequest();		
	}
}
