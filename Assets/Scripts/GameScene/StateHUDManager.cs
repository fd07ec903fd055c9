/*
 * Refreshes a character's portrait, HP, SP and their maxima from a CharacterAccesser, using the
 * same steps as BattleHUDManager but with no action bar.
 */
using UnityEngine;

public class StateHUDManager : MonoBehaviour {
	//表示CharacterのログをもとにHUDのテキストやテクスチャを更新する
	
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
	
	//キャラクターテクスチャ更新関数
	public void updateCharaTex( CharacterAccesser Accesser ){
		// The database is looked up by tag on every call, not cached.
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
}
