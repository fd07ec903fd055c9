/*
 * At start, finds the object tagged SaveData and loads StageSelect if its title-cut flag is set,
 * or the Title scene if not.
 */
using UnityEngine;

/// <summary>
/// 最初の必ずタイトル演出を入れたい時に
/// 挟む
/// </summary>
public class SceneInitializeManager : MonoBehaviour
{
	void Start ()
	{
		SaveDataShip SaveDataShip = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
		if(SaveDataShip.getTitleCut()){
			Application.LoadLevel("StageSelect");
		} else {
			Application.LoadLevel("Title");
		}
	}
}
