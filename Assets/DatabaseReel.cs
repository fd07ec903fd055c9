using UnityEngine;
using System.Collections;

public class DatabaseReel : MonoBehaviour {
	
	public Texture[]	ReelTexture;
	public Texture[]	TextureItem;
	
	private Hashtable TEXTURE;
	
	private void Awake()
	{
		TEXTURE = new Hashtable();
		
		//スロットの絵柄データベースの登録
		int num = 0;
		AddData("none", num);							//未使用時の代替画像
		num = 1;
		AddData("suka", num);							//スカ
		num = 2;
		AddData("encount", num);						//エンカウント
		num = 3;
		AddData("smallmoney", num);						//小金
		num = 4;
		AddData("bigmoney", num);						//大金
		num = 5;
		AddData("yadoya", num);							//宿屋
		num = 6;
		AddData("chapel", num);							//教会
		num = 7;
		AddData("potion", num);							//ポーション
		num = 8;
		AddData("etel", num);							//エーテル
		num = 9;
		AddData("levelup", num);						//レベルアップ
		num = 10;
		AddData("clear", num);							//クリア
		num = 11;
		AddData("leveldown", num);						//レベルダウン
		num = 12;
		AddData("weapon", num);							//武器屋
		num = 13;
		AddData("shield", num);							//防具屋
		num = 14;
		AddData("shoose", num);							//靴屋
		num = 15;
		AddData("meet", num);							//肉屋
		num = 16;
		AddData("magic", num);							//魔法屋
		num = 17;
		AddData("gatya", num);							//ガチャ
		num = 18;
		AddData("potionshop", num);						//ポーション売り場
		num = 19;
		AddData("etelshop", num);						//エーテル売り場
	}
	
	private void AddData(string code, int index)
	{
		TEXTURE.Add(code, ReelTexture[index]);
	}
	
	public Texture getReelTexture(string reelCode)
	{
		Texture tex;
		
		try{
			tex = (Texture)TEXTURE[reelCode];
		} catch {
			tex = (Texture)TEXTURE["none"];
		}
		
		return tex;
	}
}
