/*
 * Looks up an inspector-assigned object by name with a linear scan. The first match wins, and an
 * unknown name logs an error and returns null.
 */
using UnityEngine;

/// <summary>
/// 番号管理された変数を
/// 取得できます
/// </summary>
public class GameObjectManager : MonoBehaviour
{
	//GameObjectをインスペクターに追加していく
	public GameObject[] GameObjectEntry;
	
	/// <summary>
	/// ゲームオブジェクトの名前から
	/// マニージャーされたオブジェを取得する
	/// 名前はオブジェに設定された名前
	/// </summary>
	public GameObject getGameObectFromName(string objectName)
	{
		int tmpNum = -1;
		for(int i=0;i<GameObjectEntry.Length;i++)
		{
			if(objectName == GameObjectEntry[i].name){
				tmpNum = i;
				break;
			}
		}
		if(tmpNum == -1){
			Debug.LogError("not found name : "+objectName);
			return null;
		}
		return GameObjectEntry[tmpNum];
	}
}
