/*
 * Spawns one clone of MotionBase for each given position, offset by the PositionAdd values and
 * parented beside this object, and starts each clone's MissMotion rise. Completion is measured by
 * whether clones still exist, because MissMotion destroys its own object when done.
 */
using UnityEngine;

public class MissGenerator : MonoBehaviour {

	//ミスモーション専用

	public GameObject MotionBase;//大元
	public float PopupDistance;
	public float PopupTime;

	//座標補正値
	public float PositionAddX;
	public float PositionAddY;
	public float PositionAddZ;


	//インスタンス格納変数
	private GameObject[] InstanceMotion;

	
	public void CreateMissMotion (Vector3[] getPosition) {
		
		// An empty array only logs a warning and leaves the previous InstanceMotion array as it
		// was.
		if (getPosition.Length > 0) {
			

			//初期化
			this.InstanceMotion = null;
			// Earlier clones are not destroyed here; replacing the array only stops tracking them.
			this.InstanceMotion = new GameObject[getPosition.Length];
			
			
			
			for (int g = 0; g < getPosition.Length; g++) {
				//インスタンス生成
				InstanceMotion[g] = (GameObject)Instantiate(this.MotionBase);
				InstanceMotion[g].transform.parent = gameObject.transform.parent;	
				
				//パラメータ調整
				float getPosX = getPosition[g].x+this.PositionAddX;
				float getPosY = getPosition[g].y+this.PositionAddY;
				float getPosZ = getPosition[g].z+this.PositionAddZ;
				
				Vector3 setPos = new Vector3(getPosX, getPosY,getPosZ);
				
				InstanceMotion[g].GetComponent<MissMotion>().setLaunch(setPos,this.PopupDistance,this.PopupTime);
				
				
			}
			
		} else {
			Debug.LogWarning("! no param !");
		}
		
	}
	
	
	public bool getMotionEnd(){
		
		if (InstanceMotion != null) {
			for (int g = 0; g < this.InstanceMotion.Length; g++) {
				// Under Unity's object equality, a destroyed clone compares equal to null. Any
				// clone still present means its rise is running.
				if(InstanceMotion[g] != null){
					return false;
					
				}
				
			}
			return true;
		} else {
			return true;
		}
		
	}





}
