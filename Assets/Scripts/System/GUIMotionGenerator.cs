/*
 * Spawns MotionBase as a sibling under this object's parent. The motion reads as ended once that
 * instance is destroyed, since a destroyed object compares equal to null, and also before any
 * spawn.
 */
using UnityEngine;

/// <summary>
/// 玉の演出を生成してタメる
/// </summary>
public class GUIMotionGenerator : MonoBehaviour
{
	public GameObject MotionBase;
	private GameObject InstanceObject;
	
	/// <summary>
	/// 玉の動作プレハブを生成
	/// </summary>
	public void CreateMotion()
	{
		InstanceObject = (GameObject)Instantiate(MotionBase);
		InstanceObject.transform.parent = base.gameObject.transform.parent;
	}
	
	/// <summary>
	/// 玉の演出が終了したか
	/// </summary>
	public bool getEndMotion()
	{
		if(InstanceObject == null){
			return true;
		} else {
			return false;
		}
	}
}
