/*
 * Refreshes HP, SP or portraits on a row of status HUDs, pairing HUD i with party member i. The
 * PartyManager is reached through the Manager object's TabViewManager. Each method fetches the
 * party again and updates only its own field.
 */
using UnityEngine;

public class StyleSlotHUDManager : MonoBehaviour {
	
	/*
	 * 情報参照/回収先
	 */
	[SerializeField]
	public GameObject Manager;


	[SerializeField]
	public GameObject[] StateHUD = new GameObject[3];


	//HPバー更新
	public void updateHPBar(){
		PartyManager party = Manager.GetComponent<TabViewManager>().Party.GetComponent<PartyManager>();
		for (int i = 0; i < StateHUD.Length; i++) {
			CharacterAccesser ac = party.getPlayerAccesser(i);
			StateHUD[ i ].GetComponent<StateHUDManager>().updateHP(ac);
		}
	}
	//SPバー更新
	public void updateSPBar(){
		PartyManager party = Manager.GetComponent<TabViewManager>().Party.GetComponent<PartyManager>();
		for (int i = 0; i < StateHUD.Length; i++) {
			CharacterAccesser ac = party.getPlayerAccesser(i);
			StateHUD[ i ].GetComponent<StateHUDManager>().updateSP(ac);
		}
	}
	public void updateCharaTex(){
		PartyManager party = Manager.GetComponent<TabViewManager>().Party.GetComponent<PartyManager>();
		for (int i = 0; i < StateHUD.Length; i++) {
			CharacterAccesser ac = party.getPlayerAccesser(i);
			StateHUD[ i ].GetComponent<StateHUDManager>().updateCharaTex(ac);
		}
	}
}
