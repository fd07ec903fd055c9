/*
 * Plays a sound effect by cloning SE_BASE under this object's parent and loading the clip for the
 * code from DatabaseSE.
 */
using UnityEngine;


//ゲーム効果音プレイヤーコントローラ
//AudioClip（外部参照が起こるため、リソースファイルの配列変更は容易でない）や
//コードを定義すれば、
//指定したSEが指定したPlayerで再生する
//（使いまわす場合は、instanceで作成したオブジェクトを残して置けばいいと思う）


public class SoundEffectPlayer : MonoBehaviour {

	private	DatabaseSE DB;

	public GameObject SE_BASE;

	/// <summary>
	/// DB is set in Start, so PlaySE before Start has no database.
	/// </summary>
	void Start(){
		DB = GameObject.FindGameObjectWithTag("DbSE").GetComponent<DatabaseSE>();
	}
	public void PlaySE( string code ){
		GameObject soundObject = (GameObject) Instantiate(SE_BASE);
		soundObject.transform.parent = this.gameObject.transform.parent;
		soundObject.name = "SoundEffect "+code;
		soundObject.audio.clip = DB.getSoundEffect( code );
		soundObject.audio.Play();
	}
}
