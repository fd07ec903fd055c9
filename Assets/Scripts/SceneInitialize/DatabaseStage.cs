/*
 * Holds a fixed table of thirty stages keyed by the codes Stage1 through Stage30, each mapped to a
 * display name and a stage number. It turns a code into that stage's sky and ground textures.
 * Awake fills both tables, so any lookup made before Awake gets the fallback results. Each texture
 * method maps the code to its number, then maps the number to a path under the MapChip resource
 * folder. Several numbers share one texture.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ステージのデータベース
/// </summary>
public class DatabaseStage : MonoBehaviour
{

	/// <summary>
	/// Both tables use the same keys: NAME maps a code to its display name, and NUM maps it to the
	/// stage number that the texture switches use.
	/// </summary>
	private Hashtable NAME = new Hashtable();
	private Hashtable NUM = new Hashtable();
	// Use this for initialization
	void Awake ()
	{
		// The counter supplies both the key suffix and the number, so the Nth call registers
		// StageN with number N. Adding a stage takes one more AddData and listNum++ pair, plus
		// matching cases in both switches.
		int listNum = 1;
		AddData("Stage"+listNum,listNum,"さいしょのへいげん");
		listNum++;
		AddData("Stage"+listNum,listNum,"みどりのむら");
		listNum++;
		AddData("Stage"+listNum,listNum,"ゆうやけはいそん");
		listNum++;
		AddData("Stage"+listNum,listNum,"むらをぬけて");
		listNum++;
		AddData("Stage"+listNum,listNum,"しゅうどういん");
		listNum++;
		AddData("Stage"+listNum,listNum,"がいどうをこえて");
		listNum++;
		AddData("Stage"+listNum,listNum,"せきしょをとっぱせよ");
		listNum++;
		AddData("Stage"+listNum,listNum,"やまみちこみち");
		listNum++;
		AddData("Stage"+listNum,listNum,"せっちゅうこうぐん");
		listNum++;
		AddData("Stage"+listNum,listNum,"ごっかんのむら");
		listNum++;
		AddData("Stage"+listNum,listNum,"ゆきのもりをぬけて");
		listNum++;
		AddData("Stage"+listNum,listNum,"おたずねもののもり");
		listNum++;
		AddData("Stage"+listNum,listNum,"ばんでぃっとはうす");
		listNum++;
		AddData("Stage"+listNum,listNum,"ばんぞくたちのとりで");
		listNum++;
		AddData("Stage"+listNum,listNum,"しゃかりきびーち");
		listNum++;
		AddData("Stage"+listNum,listNum,"よみちをとおって");
		listNum++;
		AddData("Stage"+listNum,listNum,"のどかなふうけい");
		listNum++;
		AddData("Stage"+listNum,listNum,"まほうとしょかん");
		listNum++;
		AddData("Stage"+listNum,listNum,"くちびのろうごく");
		listNum++;
		AddData("Stage"+listNum,listNum,"せんじょうあとをぬけて");
		listNum++;
		AddData("Stage"+listNum,listNum,"かくめいのきずあと");
		listNum++;
		AddData("Stage"+listNum,listNum,"はじまりのひ");
		listNum++;
		AddData("Stage"+listNum,listNum,"かわのこうぼう");
		listNum++;
		AddData("Stage"+listNum,listNum,"おおはしをとっぱせよ");
		listNum++;
		AddData("Stage"+listNum,listNum,"ギロチンひろば");
		listNum++;
		AddData("Stage"+listNum,listNum,"おしろをめざして");
		listNum++;
		AddData("Stage"+listNum,listNum,"そうりょくせん");
		listNum++;
		AddData("Stage"+listNum,listNum,"まちのひとびと");
		listNum++;
		AddData("Stage"+listNum,listNum,"おわりのひ");
		listNum++;
		AddData("Stage"+listNum,listNum,"エクストラステージ");
		listNum++;
	}
	
	/// <summary>
	/// Hashtable.Add throws ArgumentException on a key already present, so each code can be
	/// registered only once. Both tables are written together so they stay in step.
	/// </summary>
	private void AddData(string code,int num,string name)
	{
		NAME.Add(code,name);
		NUM.Add(code,num);
	}
	
	/// <summary>
	/// 登録済みのデータから
	/// 対象のファイル番号の名前を返却する
	/// </summary>
	public string getName(string code)
	{
		// Lookup is exact and case-sensitive on the string key. An unknown code, including one
		// asked for before Awake, yields a fixed placeholder name rather than null.
		if(NAME.ContainsKey(code)){
			return (string)NAME[code];
		}else{
			return "未設定";
		}
	}
	
	/// <summary>
	/// 空のテクスチャを返却する
	/// </summary>
	public Texture getTextureSky(string code)
	{
		// An unregistered code falls back to the greenland sky, the same texture as stage 1.
		if(!NUM.ContainsKey(code)){
			return (Texture)Resources.Load("MapChip/mapchip_sky_greenland");
		}

		int tmpNum = (int)NUM[code];		
		// Each case loads by path through Resources.Load. Example: code Stage24 gives number 24,
		// which gives MapChip/mapchip_sky_brige.
		switch(tmpNum)
		{
		case 1:
			return (Texture)Resources.Load("MapChip/mapchip_sky_greenland");
		case 2:
			return (Texture)Resources.Load("MapChip/mapchip_sky_houbokuti");
		case 3:
			return (Texture)Resources.Load("MapChip/mapchip_sky_greenland_red");
		case 4:
			return (Texture)Resources.Load("MapChip/mapchip_sky_houbokuti");
		case 5:
			return (Texture)Resources.Load("MapChip/mapchip_sky_syudoin");
		case 6:
			return (Texture)Resources.Load("MapChip/mapchip_sky_greenland");
		case 7:
			return (Texture)Resources.Load("MapChip/mapchip_sky_tower");
		case 8:
			return (Texture)Resources.Load("MapChip/mapchip_sky_moutain");
		case 9:
			return (Texture)Resources.Load("MapChip/mapchip_sky_iceland");
		case 10:
			return (Texture)Resources.Load("MapChip/mapchip_sky_iceland");
		case 11:
			return (Texture)Resources.Load("MapChip/mapchip_sky_iceforest");
		case 12:
			return (Texture)Resources.Load("MapChip/mapchip_sky_forest");
		case 13:
			return (Texture)Resources.Load("MapChip/mapchip_sky_doukutu");
		case 14:
			return (Texture)Resources.Load("MapChip/mapchip_sky_toridenaibu");
		case 15:
			return (Texture)Resources.Load("MapChip/mapchip_sky_beach");
		case 16:
			return (Texture)Resources.Load("MapChip/mapchip_sky_greenland_night");
		case 17:
			return (Texture)Resources.Load("MapChip/mapchip_sky_houbokuti");
		case 18:
			return (Texture)Resources.Load("MapChip/mapchip_sky_tosyokan");
		case 19:
			return (Texture)Resources.Load("MapChip/mapchip_sky_wine");
		case 20:
			return (Texture)Resources.Load("MapChip/mapchip_sky_senjouato");
		case 21:
			return (Texture)Resources.Load("MapChip/mapchip_sky_greenland_night");
		case 22:
			return (Texture)Resources.Load("MapChip/mapchip_sky_greenland");
		case 23:
			return (Texture)Resources.Load("MapChip/mapchip_sky_river");
		case 24:
			return (Texture)Resources.Load("MapChip/mapchip_sky_brige");
		case 25:
			return (Texture)Resources.Load("MapChip/mapchip_sky_greenland_red");
		case 26:
			return (Texture)Resources.Load("MapChip/mapchip_sky_jouka");
		case 27:
			return (Texture)Resources.Load("MapChip/mapchip_sky_war");
		case 28:
			return (Texture)Resources.Load("MapChip/mapchip_sky_town");
		case 29:
			return (Texture)Resources.Load("MapChip/mapchip_sky_castle");
		case 30:
			return (Texture)Resources.Load("MapChip/mapchip_sky_castle");
		// A number outside 1 to 30 can only appear if more stages are registered. It gets the
		// tower sky, unlike the greenland fallback used for an unknown code.
		default:
			return (Texture)Resources.Load("MapChip/mapchip_sky_tower");
		}
	}
	
	/// <summary>
	/// 地表のテクスチャを返却する
	/// </summary>
	public Texture getTextureGround(string code)
	{
		// Unregistered codes and numbers with no case both fall back to the greenland ground,
		// matching stage 1.
		if(!NUM.ContainsKey(code)){
			return (Texture)Resources.Load("MapChip/mapchip_ground_greenland");
		}

		int tmpNum = (int)NUM[code];		
		// Several stages share one ground. Stages 5, 14, 19, 29 and 30 all use isidatami1, so edit
		// the case of the one stage you mean to change.
		switch(tmpNum)
		{
		case 1:
			return (Texture)Resources.Load("MapChip/mapchip_ground_greenland");
		case 2:
			return (Texture)Resources.Load("MapChip/mapchip_ground_heigen");
		case 3:
			return (Texture)Resources.Load("MapChip/mapchip_ground_greenland_red");
		case 4:
			return (Texture)Resources.Load("MapChip/mapchip_ground_heigen");
		case 5:
			return (Texture)Resources.Load("MapChip/mapchip_ground_isidatami1");
		case 6:
			return (Texture)Resources.Load("MapChip/mapchip_ground_road");
		case 7:
			return (Texture)Resources.Load("MapChip/mapchip_ground_heigen");
		case 8:
			return (Texture)Resources.Load("MapChip/mapchip_ground_moutain");
		case 9:
			return (Texture)Resources.Load("MapChip/mapchip_ground_iceland");
		case 10:
			return (Texture)Resources.Load("MapChip/mapchip_ground_iceland");
		case 11:
			return (Texture)Resources.Load("MapChip/mapchip_ground_iceland");
		case 12:
			return (Texture)Resources.Load("MapChip/mapchip_ground_forest");
		case 13:
			return (Texture)Resources.Load("MapChip/mapchip_ground_beach");
		case 14:
			return (Texture)Resources.Load("MapChip/mapchip_ground_isidatami1");
		case 15:
			return (Texture)Resources.Load("MapChip/mapchip_ground_beach");
		case 16:
			return (Texture)Resources.Load("MapChip/mapchip_ground_greenland_red");
		case 17:
			return (Texture)Resources.Load("MapChip/mapchip_ground_heigen");
		case 18:
			return (Texture)Resources.Load("MapChip/mapchip_ground_isidatami2");
		case 19:
			return (Texture)Resources.Load("MapChip/mapchip_ground_isidatami1");
		case 20:
			return (Texture)Resources.Load("MapChip/mapchip_ground_heigen");
		case 21:
			return (Texture)Resources.Load("MapChip/mapchip_ground_greenland_red");
		case 22:
			return (Texture)Resources.Load("MapChip/mapchip_ground_greenland");
		case 23:
			return (Texture)Resources.Load("MapChip/mapchip_ground_river");
		case 24:
			return (Texture)Resources.Load("MapChip/mapchip_ground_isidatami2");
		case 25:
			return (Texture)Resources.Load("MapChip/mapchip_ground_greenland_red");
		case 26:
			return (Texture)Resources.Load("MapChip/mapchip_ground_heigen");
		case 27:
			return (Texture)Resources.Load("MapChip/mapchip_ground_heigen");
		case 28:
			return (Texture)Resources.Load("MapChip/mapchip_ground_isidatami2");
		case 29:
			return (Texture)Resources.Load("MapChip/mapchip_ground_isidatami1");
		case 30:
			return (Texture)Resources.Load("MapChip/mapchip_ground_isidatami1");
		default:
			return (Texture)Resources.Load("MapChip/mapchip_ground_greenland");
		}
	}
}
