/*
 * Shows one item icon at a time. A clone of MotionBase is created only when no earlier clone still
 * exists, and it is given the item's texture from the item database. The clone is left to animate
 * and destroy itself, after which getMotionEnd returns true.
 */
using UnityEngine;

/// <summary>
/// 呼び出されたらCreateItemIconで処理開始
/// </summary>
public class ItemIconGenerator : MonoBehaviour
{
	
	public GameObject MotionBase;
	private GameObject InstancePrefab = null;
	
	public void CreateItemIcon (string ItemCode)
	{
		//何も生成されていなかったら生成
		if (this.InstancePrefab == null) {
			
			//生成
			this.InstancePrefab = (GameObject)Instantiate (MotionBase);
			this.InstancePrefab.transform.parent = this.gameObject.transform.parent;
			
			//DB参照
			DatabaseItem DbItem = GameObject.FindGameObjectWithTag ("DbItem").GetComponent<DatabaseItem> ();
			
			//発射
			this.InstancePrefab.GetComponent <ItemIconMotion> ().setLaunch (DbItem.getTexture (ItemCode));
			
		}
		

	}
	
	//演出終了フラグ
	public bool getMotionEnd ()
	{
		if (this.InstancePrefab == null) {
			return true;
		}
		return false;
	}
	
}
