/*
 * Maps reel symbol codes to textures from the inspector array ReelTexture, registered in Awake at
 * indices 0 through 19 in listing order. getReelTexture falls back to the "none" texture whenever
 * a code cannot be found.
 */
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
		int index = 0;
		// index is reassigned before every call, so adding or moving an entry means editing its
		// literal, and ReelTexture needs at least 20 entries.
		AddData("none", index);							//未使用時の代替画像
		index = 1;
		AddData("suka", index);							//スカ
		index = 2;
		AddData("encount", index);						//エンカウント
		index = 3;
		AddData("smallmoney", index);					//小金
		index = 4;
		AddData("bigmoney", index);						//大金
		index = 5;
		AddData("yadoya", index);						//宿屋
		index = 6;
		AddData("chapel", index);						//教会
		index = 7;
		AddData("potion", index);						//ポーション
		index = 8;
		AddData("etel", index);							//エーテル
		index = 9;
		AddData("levelup", index);						//レベルアップ
		index = 10;
		AddData("clear", index);						//クリア
		index = 11;
		AddData("leveldown", index);					//レベルダウン
		index = 12;
		AddData("weapon", index);						//武器屋
		index = 13;
		AddData("shield", index);						//防具屋
		index = 14;
		AddData("shoose", index);						//靴屋
		index = 15;
		AddData("meet", index);							//肉屋
		index = 16;
		AddData("magic", index);						//魔法屋
		index = 17;
		AddData("gatya", index);						//ガチャ
		index = 18;
		AddData("potionshop", index);					//ポーション売り場
		index = 19;
		AddData("etelshop", index);						//エーテル売り場
	}
	
	private void AddData(string code, int index)
	{
		TEXTURE.Add(code, ReelTexture[index]);
	}
	
	public Texture getReelTexture(string reelCode)
	{
		Texture tex;
		
		try{
			// A missing key reads as null and the ?? operator picks "none"; a null reelCode makes
			// the Hashtable indexer throw, and the catch then returns "none" too.
			tex = (Texture)(TEXTURE[reelCode] ?? TEXTURE["none"]);
		} catch {
			tex = (Texture)TEXTURE["none"];
		}
		
		return tex;
	}
}
