/*
 * Spawns a skill effect icon from a template at a given point plus fixed offsets. It gives both
 * faces the skill's texture and starts the icon's motion. While that icon exists, further requests
 * are ignored, and the end check turns true only once the icon is gone.
 */
using UnityEngine;

public class EffectIconGenerator : MonoBehaviour {
	
	public GameObject MotionBase;	// Create GameObject.
	public float AddPositionX;
	public float AddPositionY;
	public float AddPositionZ;
	
	// Motion Data.
	public float MotionTime;
	public float MotionDistance;
	public int MotionNum;
	public float AfterViewTime;
	
	private GameObject InstanceObject;
	
	// Create An Effect Icon.
	public void CreateEffectIcon(Vector3 CreatePosition, string SkillCode) {
		
		// A second call while the previous icon still exists does nothing, so each generator has
		// at most one live icon.
		if (InstanceObject==null) {
			
			InstanceObject = (GameObject)Instantiate(this.MotionBase);
			
			// Get DBSkill.
			DatabaseSkill dbSkill=GameObject.FindGameObjectWithTag("DbSkill").GetComponent<DatabaseSkill>();
			
			// Set Texture.
			InstanceObject.GetComponent<EffectIconMotion>().Front.renderer.material.mainTexture = dbSkill.getTexture(SkillCode);
			InstanceObject.GetComponent<EffectIconMotion>().Back.renderer.material.mainTexture  = dbSkill.getTexture(SkillCode);
			
			// Child Set.
			InstanceObject.transform.parent = this.gameObject.transform.parent;
			
			// Example: CreatePosition (1,2,3) with offsets (0,5,0) gives (1,7,3), used both for
			// placement and as the motion's start point.
			float posX = CreatePosition.x+this.AddPositionX;
			float posY = CreatePosition.y+this.AddPositionY;
			float posZ = CreatePosition.z+this.AddPositionZ;
			
			InstanceObject.transform.position = new Vector3(posX,posY,posZ);
			
		InstanceObject.GetComponent<EffectIconMotion>().setLaunch(new Vector3(posX,posY,posZ),
		                                                          this.MotionTime,
		                                                          this.MotionDistance,
		                                                          this.MotionNum,
		                                                          this.AfterViewTime);
		}
	}
	
	// Get Motion End.
	public bool getMotionEnd() {
		// Unity compares a destroyed object equal to null, so this turns true once the icon has
		// been destroyed.
		if (InstanceObject==null) { return true; }
		return false;
	}
	
}
