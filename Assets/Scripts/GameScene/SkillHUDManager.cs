/*
 * Shows one character's skill icon and keeps its visual state: 0 normal, 1 grayed out, 2
 * highlighted. While this object is inactive every method does nothing, and the touch check
 * returns false. Loading an icon through updateSkillIcon resets it to normal.
 */
using UnityEngine;

public class SkillHUDManager : MonoBehaviour {
	
	[SerializeField]
	public GameObject SkillIcon;

	/*
	* グレーアウトになっているかどうかをしらせるフラグ
	*/
	private int SkillIconState;
	//グレーアウト色の濃度値
	private float GrayOutAlphaValue = 0.25f;

	//スキルアイコン更新
	public void updateSkillIcon( CharacterAccesser acs ){
		if (this.gameObject.active) {
			DatabaseSkill DbSkill = GameObject.FindGameObjectWithTag("DbSkill").GetComponent<DatabaseSkill>();
			string getCode = acs.getSkillCode();
			SkillIcon.guiTexture.texture = DbSkill.getTexture (getCode);
			NormalizeSkillIcon();
		}
	}
	//選択評価
	public bool updateTouchSkill(){
		if (this.gameObject.active) {
			return SkillIcon.GetComponent<ButtonRequester>().updateRequest();
		} else {
			return false;
		}
	}

	public int getSkillIconState(){
		return SkillIconState;
	}

	public void NormalizeSkillIcon(){
		if (this.gameObject.active) {
			SkillIconState = 0;
			Color c;
			c.r = 0.5f; c.g = 0.5f; c.b = 0.5f; c.a = 1f;
			SkillIcon.guiTexture.color = c;
		}
	}
	public void GrayOutSkill(){
		if (this.gameObject.active) {
			SkillIconState = 1;
			Color c;
			// Only alpha drops, to 0.25; the tint stays the same mid-grey as the normal state.
			c.r = 0.5f; c.g = 0.5f; c.b = 0.5f; c.a = GrayOutAlphaValue;
			SkillIcon.guiTexture.color = c;
		}
	}
	public void HighLightSkillIcon(){
		if (this.gameObject.active) {
			SkillIconState = 2;
			Color c;
			c.r = 0.75f; c.g = 0.75f; c.b = 0.5f; c.a = 1f;
			SkillIcon.guiTexture.color = c;
		}
	}
}
