/*
 * Item catalogue in which Awake registers each item code into five parallel Hashtables through
 * AddData: name, description, texture, element and price. The getters read those tables back by
 * code. Textures come from the inspector array TextureItem at the index given per item, so that
 * array needs at least 23 entries.
 */
using UnityEngine;
using System.Collections;

public class DatabaseItem : MonoBehaviour {
	
	public Texture[]	TextureItem;
	
	private Hashtable	NAME		= new Hashtable();
	private Hashtable	INFO		= new Hashtable();
	private Hashtable	TEXTURE		= new Hashtable();
	private Hashtable	ELEMENT 	= new Hashtable();
	private Hashtable	PRICE		= new Hashtable();
	
	public string getName(string code){		return (string)NAME[code];		}
	public string getInfo(string code){		return (string)INFO[code];		}
	public Texture getTexture(string code){	return (Texture)TEXTURE[code];	}
	public string getElement(string code){	return (string)ELEMENT[code];	}
	/// <summary>
	/// The other getters return null for an unknown code, but getPrice unboxes the lookup and
	/// throws instead.
	/// </summary>
	public int	getPrice(string code){		return (int)PRICE[code];		}
	
	void Awake()
	{
		// Arguments follow AddData's order: code, texture index, name, element, description,
		// price.
		AddData(	"potion1",
					0,
					"ポーションI",
					"回復",
					"HPをちょっぴりかいふく",
					10);
		
		AddData(	"potion2",
					1,
					"ポーションII",
					"回復",
					"HPをそこそこかいふく",
					50);
		
		AddData(	"potion3",
					2,
					"ポーションIII",
					"回復",
					"HPをすごくかいふく",
					100);
		
		AddData(	"potion4",
					3,
					"ポーションIV",
					"回復",
					"HPをかなりかいふく",
					400);
		
		AddData(	"potion5",
					4,
					"ポーションV",
					"回復",
					"HPをかんぜんかいふく",
					5000);
		
		AddData(	"horn",
					5,
					"とつげきホーン",
					"戦闘",
					"こうげきのときスキルをつかう",
					800);
		
		AddData(	"etel1",
					6,
					"エーテルI",
					"回復",
					"SPをちょっぴりかいふく",
					200);
		
		AddData(	"etel2",
					7,
					"エーテルII",
					"回復",
					"SPをそこそこかいふく",
					800);
		
		AddData(	"etel3",
					8,
					"エーテルIII",
					"回復",
					"SPをすごくかいふく",
					1000);
		
		AddData(	"etel4",
					9,
					"エーテルIV",
					"回復",
					"SPをかなりかいふく",
					3000);
		
		AddData(	"etel5",
					10,
					"エーテルV",
					"回復",
					"SPをかんぜんかいふく",
					8000);
		
		AddData(	"rase",
					11,
					"ふっかつそう",
					"回復",
					"きぜつをかいふく",
					10000);
		
		// These codes are keys only within this component; "weapon", "coin" and "magic" also
		// appear in DatabaseFieldItem, in a separate table.
		AddData(	"weapon",
					12,
					"ブキクーポン",
					"スロット",
					"スロットにぶきやをついか",
					3000);
		
		AddData(	"deffence",
					13,
					"ボウグーポン",
					"スロット",
					"スロットにぼうぐやをついか",
					3000);
		
		AddData(	"shoose",
					14,
					"クツーポン",
					"スロット",
					"スロットにくつやをついか",
					3000);
		
		AddData(	"meet",
					15,
					"ニクーポン",
					"スロット",
					"スロットににくやをついか",
					3000);
		
		AddData(	"magic",
					16,
					"マジックーポン",
					"スロット",
					"スロットにまほうやをついか",
					3000);
		
		AddData(	"coin",
					17,
					"オタカラクーポン",
					"スロット",
					"スロットにきんかをついか",
					1000);
		
		AddData(	"stepshoose",
					18,
					"ステップシューズ",
					"スロット",
					"さゆうのエンカウントをスカに",
					10000);
		
		AddData(	"magicenchant",
					19,
					"ぬりバースト",
					"戦闘",
					"こうげきをまほうぞくせいにする",
					5000);
		
		AddData(	"ninjaenchant",
					20,
					"ぬりニンジャ",
					"戦闘",
					"こうげきをクリティカルにする",
					5000);
		
		AddData(	"eagleenchant",
					21,
					"ぬりイーグル",
					"戦闘",
					"こうげきをひっちゅうにする",
					5000);
		
		AddData(	"timer",
					22,
					"すなどけい",
					"スロット",
					"スロットのはやさを１さげる",
					1000);		
	}
	
	private void AddData(	string	code,
							int		getID,
							string	getName,
							string	getElement,
							string	getInfo,
							int		getPrice)
	{
		// NAME.Add runs first, so a repeated code throws before any table changes, and Awake stops
		// registering the items that follow.
		NAME.Add(code,			getName);
		ELEMENT.Add(	code,	getElement);
		INFO.Add(code,			getInfo);
		PRICE.Add(code,			getPrice);
		TEXTURE.Add(code, 		TextureItem[getID]);
	}
}
