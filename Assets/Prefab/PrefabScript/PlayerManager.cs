/*
 * Gives access to one party member's CharacterAccesser and CharacterFunction, which live on the
 * separate Parameter object. setInitJob initialises that member from a character code through the
 * database, fills SP and HP to max and clears the action flag, gauge and timer.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
	
	public GameObject Manager = null; //パーティーマネージャー
	public GameObject Parameter = null; //Accesser Function
	
	// ＳＴ関数 ***************************************************
	
	//アクセサを取得
	public CharacterAccesser getCompAccesser ()
	{
		return Parameter.GetComponent <CharacterAccesser> ();
	}
	
	//ファンクションを取得
	public CharacterFunction getCompFunction ()
	{
		return Parameter.GetComponent <CharacterFunction> ();
	}

	//初期ジョブを代入
	public void setInitJob (string getCharacterCode)
	{
		//コンポーネントを取得
		CharacterAccesser s_CharacterAccesser = Parameter.GetComponent<CharacterAccesser> ();
		CharacterFunction s_CharacterFunction = Parameter.GetComponent<CharacterFunction> ();
		//DB数値を代入
		s_CharacterFunction.ParameterInitFromDB (getCharacterCode, true, false);
		s_CharacterAccesser.setSP (s_CharacterAccesser.getSpMax ());
		s_CharacterAccesser.setHP (s_CharacterAccesser.getHpMax ());
		//フラグをオフにしたり、数値を初期化
		s_CharacterAccesser.setActive (false);
		s_CharacterAccesser.setActiveGuage (0);
		s_CharacterAccesser.setActiveTimer (0.0f);
	}
	
}
