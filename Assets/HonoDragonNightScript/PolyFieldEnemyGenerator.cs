/*
 * Spawns the enemy party on the field between two marker objects and tracks their drop-in.
 * CreateEnemy first destroys any enemies held in the view manager's PolyEnemyBox and refills that
 * array to the enemy count. It places one enemy at the markers' midpoint, or several evenly spaced
 * along the line between them. Each copy of EnemyBase gets its stand texture by character code and
 * a MotionFall start, staggered by index. The fall check is true only when every enemy's motion
 * has ended.
 */
using UnityEngine;

public class PolyFieldEnemyGenerator : MonoBehaviour {
	// Local Public Parameter.
	public float GroundY;
	public float EnemyDropDistance;
	public float EnemyBoundDistance;
	public float EnemyDropTime;
	public float EnemyBoundTime;
	public float TimerDistance;
	
	// Pin Object.
	public GameObject EnemyPin1;
	public GameObject EnemyPin2;
	public GameObject EnemyBase;
	
	// Computing Parameter.
	private float Timer;
	
	// Use Method By Awake.
	private void Awake () {
		// The markers only supply positions, so they are shrunk to zero scale to stay invisible.
		EnemyPin1.transform.localScale = new Vector3(0f,0f,0f);
		EnemyPin2.transform.localScale = new Vector3(0f,0f,0f);
	}
	
	// Get Enemies Out.
	public void DestroyAllEnemy() {
		if (this.GetComponent<PolyFieldViewManager>().PolyEnemyBox != null) {
			for (int i=0; i<this.GetComponent<PolyFieldViewManager>().PolyEnemyBox.Length; i++) {
				if (this.GetComponent<PolyFieldViewManager>().PolyEnemyBox[i] != null) {
					Destroy(this.GetComponent<PolyFieldViewManager>().PolyEnemyBox[i]);
				}
			}
			// Clearing the array makes a later call skip the loop instead of touching destroyed
			// entries.
			this.GetComponent<PolyFieldViewManager>().PolyEnemyBox = null;
		}
	}
	
	// Create Enemies.
	public void CreateEnemy(EnemyManager enemyData) {
		
		// Destroy Old Instance.
		DestroyAllEnemy();
		
		// Get ViewManager.
		PolyFieldViewManager script = this.GetComponent<PolyFieldViewManager>();
		
		// Get DbChara.
		DatabaseCharacter dbChara=GameObject.FindGameObjectWithTag("DbChara").GetComponent<DatabaseCharacter>();
		
		// Count.
		int length = enemyData.EnemyLength();
		
		// Create new Instance.
		script.PolyEnemyBox = new GameObject[length];
		
		// Create X,Z List.
		float[] getXList = this.getXList(length);
		float[] getZList = this.getZList(length);
		// All enemies share EnemyBase's height.
		float getY = EnemyBase.transform.position.y;
		
		// If Only 1, the Object creates at central.
		if (script.PolyEnemyBox.Length == 1) {
			CharacterAccesser eneData = enemyData.getEnemyAccesser(0);
			string charaCode = eneData.getCode();
			
			// Get Create Point.
			float pointA = EnemyPin1.transform.position.x;
			float pointB = EnemyPin2.transform.position.x;
			float work   = Mathf.Abs(pointA - pointB);
			// Midpoint example: markers at x -10 and 10 and at z 20 and 0 give x = -10 + 10 = 0
			// and z = 0 + 10 = 10, the centre of the three-enemy layout below.
			float getX   = EnemyPin1.transform.position.x + work/2;
			
			pointA = EnemyPin1.transform.position.z;
			pointB = EnemyPin2.transform.position.z;
			work   = Mathf.Abs(pointA - pointB);
			float getZ = EnemyPin2.transform.position.z + work/2;
			
			// Create Enemy.
			script.PolyEnemyBox[0] = (GameObject)Instantiate(EnemyBase);
			script.PolyEnemyBox[0].transform.position = new Vector3(getX, getY, getZ);
			script.PolyEnemyBox[0].transform.parent = this.EnemyBase.transform.parent;
			
			// ClipData.
			PolyPlaneClip dataClip = script.PolyEnemyBox[0].GetComponent<PolyPlaneClip>();
			
			// Set Texture.
			dataClip.Front.renderer.material.mainTexture = dbChara.getTexStand(charaCode);
			dataClip.Back.renderer.material.mainTexture = dbChara.getTexStand(charaCode);
			
			// Set Fall Motion.
			MotionFall dataFall = script.PolyEnemyBox[0].GetComponent<MotionFall>();
			// A lone enemy falls with no delay.
			dataFall.setLaunch(script.PolyEnemyBox[0].transform.position, 0f);
			
		} else {
			for (int i=0; i<script.PolyEnemyBox.Length; i++) {
				CharacterAccesser getEnemyData = enemyData.getEnemyAccesser(i);
				Vector3 getPosition = new Vector3(getXList[i],getY,getZList[i]);
				string charaCode    = getEnemyData.getCode();
				
				// These copies use zero rotation, while the single-enemy case keeps EnemyBase's
				// rotation.
				script.PolyEnemyBox[i] = (GameObject)Instantiate(EnemyBase,getPosition,Quaternion.Euler(0,0,0));
				script.PolyEnemyBox[i].transform.parent = this.EnemyBase.transform.parent;
				
				// ClipData.
				PolyPlaneClip dataClip = script.PolyEnemyBox[i].GetComponent<PolyPlaneClip>();
				
				// Set Texture.
				dataClip.Front.renderer.material.mainTexture = dbChara.getTexStand(charaCode);
				dataClip.Back.renderer.material.mainTexture = dbChara.getTexStand(charaCode);
				
				// Set Fall Motion.
				MotionFall dataFall = script.PolyEnemyBox[i].GetComponent<MotionFall>();
				// Each enemy starts 0.2 s after the previous one, so index 2 waits 0.4 s.
				dataFall.setLaunch(script.PolyEnemyBox[i].transform.position, 0.2f*i);
			}
		}
	
	}
	
	// Get Motion End.
	public bool getMotionEnemyFallEnd() {
		int count = 0;
		PolyFieldViewManager script = this.GetComponent<PolyFieldViewManager>();
		
		// An empty party leaves both count and length at 0, so the check returns true.
		for (int i=0; i<script.PolyEnemyBox.Length; i++) {
			bool chkMotionEnd = script.PolyEnemyBox[i].GetComponent<MotionFall>().getMotionEnd();
			if (chkMotionEnd) {
				count++;
			}
		}
		
		if (count == script.PolyEnemyBox.Length) {
			return true;
		}
		
		return false;
	}
	
	// Create An X List.
	private float[] getXList(int getLength) {
		float[] result = new float[getLength];
		
		// Get Create Point A&B.
		float pointA = EnemyPin1.transform.position.x;
		float pointB = EnemyPin2.transform.position.x;
		float work   = Mathf.Abs(pointA - pointB);
		
		// Get Create Width.
		float createWidth = work/(this.GetComponent<PolyFieldViewManager>().PolyEnemyBox.Length-1);
		
		for (int i=0; i<getLength; i++) {
			// X grows from marker 1: markers at -10 and 10 with three enemies give a spacing of
			// 20/2 = 10 and positions -10, 0 and 10.
			result[i] = pointA + createWidth * i;
		}
		
		return result;
	}
	
	// Create A Z List.
	private float[] getZList(int getLength) {
		float[] result = new float[getLength];
		
		// Get Create Point A&B.
		float pointA = EnemyPin1.transform.position.z;
		float pointB = EnemyPin2.transform.position.z;
		float work   = Mathf.Abs(pointA - pointB);
		
		// Get Create Width.
		float createWidth = work/(this.GetComponent<PolyFieldViewManager>().PolyEnemyBox.Length-1);
		
		for (int i=0; i<getLength; i++) {
			// Z shrinks from marker 1: markers at 20 and 0 give 20, 10 and 0, so the line runs
			// from marker 1 toward lower Z.
			result[i] = pointA - createWidth * i;
		}
		
		return result;
	}
}
