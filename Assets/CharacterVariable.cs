using UnityEngine;

/// <summary>
/// Plain field store used by CharacterAccesser. Writing these fields directly skips its clamping of
/// HP, SP and the 1..255 stats.
/// </summary>
public class CharacterVariable : MonoBehaviour {

	//テクスチャ用変数	
	public	Texture	TEX_STAND;
	public	Texture	TEX_ACTION;
	public	Texture	TEX_DEATH;
	public	Texture	TEX_SKILL;
	
	
	public string	CODE;
	
	//プレイヤー判別用変数
	public bool		PLAYER;
	
	//ボス判別用変数
	public bool		BOSS;
	
	//名前
	public string	NAME;
	
	//キャラのHP値
	public int		HP;
	
	//キャラのSP値
	public int		SP;
	
	//スキルコード
	public string	SKILL;
	
	//スキル使用フラグ
	public bool USE_SKILL;
	
	//アクティブ中フラグ	
	public bool ACTIVE;
	
	//アクティブゲージ値
	public int ACTIVE_GUAGE;
	
	//アクティブ時間
	public float ACTIVE_TIMER;
	
	//攻撃力の値
	public int ATK;
	
	//防御力の値	
	public int DEF;
	
	//魔力防御力の値	
	public int MDEF;
	
	//素早さの値	
	public int SPD;
	
	//命中率
	public int HIT;
	
	//クリティカル率
	public int CRI;
	
	//HP値最大量
	public int HPMAX;
	
	//SP値最大量
	public int SPMAX;
	
	//スキルを使う確率
	public int SKILLUSE_PER;
}
