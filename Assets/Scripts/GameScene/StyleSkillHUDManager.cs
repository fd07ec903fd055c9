/*
 * Runs the skill selection screen: a row of per-character skill HUDs filled from the party, and a
 * detail panel with the chosen skill's icon, name, SP cost and description. The panel's OK button
 * shows only for recovery or slot skills, and only when the character's SP covers the cost. Battle
 * and unknown elements hide it.
 */
using UnityEngine;

//技選択画面制御
//スキルボタン群制御

public class StyleSkillHUDManager : MonoBehaviour {

	/*
	情報参照/回収先
	*/
	[SerializeField]
	public GameObject Manager;

	/// <summary>
	/// HUD i is filled from party member i, so the array length sets how many party slots are read.
	/// </summary>
	[SerializeField]
	public GameObject[] SkillHUD = new GameObject[3];

	//スキル情報かきこみ先
	[SerializeField]
	public GameObject SkillText;

	[SerializeField]
	public GameObject SkillSampleIcon;

	[SerializeField]
	public GameObject SkillOkButton;

	public void ShowSkillInfomation( string skillCode, CharacterAccesser ac){
		DatabaseSkill DB = GameObject.FindGameObjectWithTag("DbSkill").GetComponent<DatabaseSkill>();
		string name = DB.getName (skillCode);
		string element = DB.getElement (skillCode);
		string info = DB.getInfo (skillCode);
		SkillSampleIcon.guiTexture.texture = DB.getTexture (skillCode);
		// Example: a skill named Heal costing 5 shows "Heal SP:5", with the description on the
		// next line.
		SkillText.guiText.text = name+" SP:"+DB.getSp(skillCode)+"\n"+info;

		bool needSpCheck = false;
		switch (element) {
		case "戦闘" :
			SkillOkButton.SetActiveRecursively(false);
			break;
		case "回復" :
			SkillOkButton.SetActiveRecursively(true);
			needSpCheck = true;
			break;
		case "スロット" :
			SkillOkButton.SetActiveRecursively(true);
			needSpCheck = true;
			break;
		default:
			SkillOkButton.SetActiveRecursively(false);
			break;
		}
		// The SP check overrides the switch, so current SP 3 against a cost of 5 hides the button.
		if (needSpCheck) {
			int nowsp = ac.getSP();
			int needsp = DB.getSp(skillCode);

			if(nowsp>=needsp){
				SkillOkButton.SetActiveRecursively(true);
			}else{
				SkillOkButton.SetActiveRecursively(false);
			}
		}
	}

	public void HideSkillInfomation(){
		SkillSampleIcon.guiTexture.texture = null;
		SkillText.guiText.text = string.Empty;
		SkillOkButton.SetActiveRecursively (false);
	}
	public bool updateTouchSkillOK(){
		if (SkillOkButton.active) {
			if(SkillOkButton.GetComponent<ButtonRequester>().updateRequest()){
				return true;
			}else{
				return false;
			}
		}else{
			return false;
		}
	}

	public void updateSkillIcon(){
		PartyManager party = Manager.GetComponent<TabViewManager>().Party.GetComponent<PartyManager>();
		for (int i = 0; i < SkillHUD.Length; i++) {
			CharacterAccesser ac = party.getPlayerAccesser(i);
			SkillHUD[ i ].GetComponent<SkillHUDManager>().updateSkillIcon(ac);
			SkillHUD[ i ].GetComponent<StateHUDManager>().updateCharaTex(ac);
			SkillHUD[ i ].GetComponent<StateHUDManager>().updateHP(ac);
			SkillHUD[ i ].GetComponent<StateHUDManager>().updateSP(ac);
		}
	}

	public int updateTouchSkill(){
		for (int i = 0; i < SkillHUD.Length; i++) {
			if(SkillHUD[i].GetComponent<SkillHUDManager>().updateTouchSkill()){
				return i;
			}
		}
		// The lowest touched index wins; -1 means no skill was touched this frame.
		return -1;
	}
	public void setGrayScale(int index){
		SkillHUD [index].GetComponent<SkillHUDManager> ().GrayOutSkill ();
	}
	public void setHighLight(int index){
		SkillHUD [index].GetComponent<SkillHUDManager> ().HighLightSkillIcon ();
	}
	public void setNormalize(int index){
		SkillHUD [index].GetComponent<SkillHUDManager> ().NormalizeSkillIcon ();
	}
}
