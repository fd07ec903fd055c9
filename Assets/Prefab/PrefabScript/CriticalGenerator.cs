/*
 * Spawns one floating critical-hit clone of MotionBase per given position. Each clone is parented
 * beside this generator, offset by PositionAddX/Y/Z and started with the shared rise distance and
 * time. Clones remove themselves when their rise ends, and getMotionEnd reports true once none of
 * the latest batch remains, or when nothing has been spawned yet.
 */
using UnityEngine;

/// <summary>
/// クリティカルの文字演出
/// 呼び出されるとCreateCriticalMotionを実行する
/// </summary>
public class CriticalGenerator : MonoBehaviour
{

	public GameObject MotionBase = null;
	public float PopupDistance = 0.0f;//浮く高さ
	public float PopupTime = 0.0f;//浮く速さ
	
	//位置調整
	public float PositionAddX = 0.0f;
	public float PositionAddY = 0.0f;
	public float PositionAddZ = 0.0f;
	
	//生成物数分参照
	private GameObject[] InstanceMotion = null;
	
	//引数にはダメージ発動位置を渡す
	public void CreateCriticalMotion (Vector3[] getPosition)
	{
		//配列の要素数が空じゃなかったら
		if (getPosition.Length > 0) {
			
			//初期化
			this.InstanceMotion = null;
			//生成
			this.InstanceMotion = new GameObject[getPosition.Length];
			// The array is rebuilt on each call, so clones from an earlier call are no longer
			// tracked.
			for (int i = 0; i < this.InstanceMotion.Length; i++) {
				
				//生成
				this.InstanceMotion [i] = (GameObject)Instantiate (MotionBase);
				this.InstanceMotion [i].transform.parent = this.gameObject.transform.parent;
				
				
				//初期位置に調整
				float posX = getPosition [i].x + this.PositionAddX;
				float posY = getPosition [i].y + this.PositionAddY;
				float posZ = getPosition [i].z + this.PositionAddZ;
				Vector3 TargetPos = new Vector3 (posX, posY, posZ);
				
				//パーティクル発動
				CriticalMotion s_CriticalMotion = this.InstanceMotion [i].GetComponent <CriticalMotion> ();
				s_CriticalMotion.setLaunch (TargetPos, PopupDistance, PopupTime);
				
			}
		} else {
			// An empty array only logs this warning and leaves the previous batch reference as it
			// was.
			Debug.LogWarning ("! no param !");
		}
	}
	
	//生成物の終了フラグ
	public bool getMotionEnd ()
	{
		//まだ一回も生成されていない場合も終了
		if (this.InstanceMotion == null) {
			return true;
		}
		//生成物の数分回す
		for (int i = 0; i < this.InstanceMotion.Length; i++) {
			//生成物が「存在したら」終了は返さない
			if (this.InstanceMotion [i] != null) {
				return false;
			}
		}
		return true;
	}
}
