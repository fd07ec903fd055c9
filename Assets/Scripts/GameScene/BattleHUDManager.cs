/*
 * Refreshes a character's status panel from a CharacterAccesser: the portrait comes from the
 * DatabaseCharacter tagged "DbChara", HP, SP and their maxima go to four GUINumberViewer
 * components, and the action bar shrinks with the action gauge. Awake records the bar's full-size
 * position and scale, so updateBarAct needs Awake to have run first.
 */
using UnityEngine;

public class BattleHUDManager : MonoBehaviour {
	//表示CharacterのログをもとにHUDのテキストやテクスチャを更新する
	
	[SerializeField]
	public GameObject ActBar;

	[SerializeField]
	public GameObject BoxCharacter;

	[SerializeField]
	public GameObject HpViewer;
	
	[SerializeField]
	public GameObject SpViewer;

	[SerializeField]
	public GameObject HpMaxViewer;
	
	[SerializeField]
	public GameObject SpMaxViewer;
	
	/// <summary>
	/// Every bar update is computed from this recorded full-size layout, not the current transform,
	/// so repeated calls don't compound.
	/// </summary>
	private Vector3 RecActBarPosition;
	private Vector3 RecActBarScale;
	
	void Awake(){
		//スケールや位置を記録しておく
		RecActBarPosition = ActBar.transform.position;
		RecActBarScale = ActBar.transform.localScale;
	}

	//キャラクターテクスチャ更新関数
	public void updateCharaTex( CharacterAccesser Accesser ){
		DatabaseCharacter DbChara = GameObject.FindGameObjectWithTag("DbChara").GetComponent<DatabaseCharacter>();
		BoxCharacter.guiTexture.texture = DbChara.getTexStand(Accesser.getCode());
	}

	//ステート更新
	public void updateSP( CharacterAccesser acs ){
		GUINumberViewer viewer = SpViewer.GetComponent<GUINumberViewer>();
		GUINumberViewer maxViewer= SpMaxViewer.GetComponent<GUINumberViewer>();
		viewer.updateNumber(acs.getSP());
		maxViewer.updateNumber(acs.getSpMax());
	}
	public void updateHP( CharacterAccesser acs ){
		GUINumberViewer viewer = HpViewer.GetComponent<GUINumberViewer>();
		GUINumberViewer maxViewer= HpMaxViewer.GetComponent<GUINumberViewer>();
		viewer.updateNumber(acs.getHP());
		maxViewer.updateNumber(acs.getHpMax());
	}
	public void updateBarAct( CharacterAccesser acs ){
		// The gauge is read on a 0 to 100 scale.
		int max = 100;
		int now = acs.getActiveGuage();
		float scalePercent = (float)now / (float)max;
		// Example: recorded width 2 and gauge 25 give width 0.5 and a cut of 1.5, so x moves left
		// by 0.75, half the removed width.
		float cuttingWidth = RecActBarScale.x*scalePercent;
		float cuttingPosition = RecActBarScale.x-cuttingWidth;
		float smallPositionX = RecActBarPosition.x - cuttingPosition/2;
		Vector3 smallPosition = new Vector3(smallPositionX, RecActBarPosition.y, RecActBarPosition.z);
		Vector3 smallScale = new Vector3(cuttingWidth, RecActBarScale.y, RecActBarScale.z);
		ActBar.transform.position = smallPosition;
		ActBar.transform.localScale = smallScale;

	}
}
