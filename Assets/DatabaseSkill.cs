/*
 * Skill catalogue in which Awake registers each skill code into six parallel Hashtables and the
 * getters read them back. CharacterFunction uses getElement and getSp to judge a character's
 * skill. "戦闘" and "回復" skills pass DoBattleSkill when SP suffices, and only "戦闘" skills get the
 * use roll in BattleSkillSycolo. The "none" entry lets a character without a skill resolve to cost
 * 0 and an empty element.
 */
using UnityEngine;
using System.Collections;

public class DatabaseSkill : MonoBehaviour {
	
	/// <summary>
	/// Indexed by the second AddData argument; the highest index used is 19, so at least 20
	/// textures must be assigned in the inspector.
	/// </summary>
	public Texture[]	SKILLTEXTURE;
	
	private Hashtable	NAME		= new Hashtable();
	private Hashtable	ELEMENT 	= new Hashtable();
	private Hashtable	RANGE		= new Hashtable();
	private Hashtable	SP			= new Hashtable();
	private Hashtable	INFO		= new Hashtable();
	private Hashtable	TEXTURE		= new Hashtable();
	
	void Awake()
	{
		//---------------------------------名前	型	SP		属性		  範囲		情報---------------------------------
		
		AddData(	"none",
					0,
					"",
					0,
					"",
					"",
					"");
		
		// Arguments are code, texture index, name, SP cost, element, range and description. The
		// five heal tiers share texture 1 and cost 3, differing only in name and description.
		AddData(	"heal1",
					1,
					"ヒールI",
					3,
					"回復",
					"単体",
					"HPをかいふく");
		
		AddData(	"heal2",
					1,
					"ヒールII",
					3,
					"回復",
					"単体",
					"HPをかいふく");
		
		AddData(	"heal3",
					1,
					"ヒールIII",
					3,
					"回復",
					"単体",
					"HPをかいふく");
		
		AddData(	"heal4",
					1,
					"ヒールIV",
					3,
					"回復",
					"単体",
					"HPをかいふく");
		
		AddData(	"heal5",
					1,
					"ヒールV",
					3,
					"回復",
					"単体",
					"HPをかんぜんかいふく");
		
		// The slow tiers and the other "スロット" skills have an empty range and make DoBattleSkill
		// return false whatever the character's SP.
		AddData(	"slow1",
					2,
					"スロウI",
					6,
					"スロット",
					"",
					"スロットのはやさを1さげる");
		
		AddData(	"slow2",
					2,
					"スロウII",
					6,
					"スロット",
					"",
					"スロットのはやさを2さげる");
		
		AddData(	"slow3",
					2,
					"スロウIII",
					6,
					"スロット",
					"",
					"スロットのはやさを3さげる");
		
		AddData(	"slow4",
					2,
					"スロウIV",
					6,
					"スロット",
					"",
					"スロットのはやさを4さげる");
		
		AddData(	"slow5",
					2,
					"スロウV",
					6,
					"スロット",
					"",
					"スロットのはやさを5さげる");
		
		// The farm tiers differ only in name and description text, and each costs 6 SP.
		AddData(	"farm1",
					3,
					"しゅうかくI",
					6,
					"スロット",
					"",
					"200ゴールドをゲット");
		
		AddData(	"farm2",
					3,
					"しゅうかくII",
					6,
					"スロット",
					"",
					"600ゴールドをゲット");
		
		AddData(	"farm3",
					3,
					"しゅうかくIII",
					6,
					"スロット",
					"",
					"1500ゴールドをゲット");
		AddData(	"farm4",
					3,
					"しゅうかくIV",
					6,
					"スロット",
					"",
					"3000ゴールドをゲット");
		AddData(	"farm5",
					3,
					"しゅうかくV",
					6,
					"スロット",
					"",
					"5000ゴールドをゲット");
		
		// A "戦闘" skill costing 2 SP: a character with bash1 and SP 1 fails both checks in
		// CharacterFunction, while SP 2 passes DoBattleSkill and reaches the SKILLUSE_PER roll.
		AddData(	"bash1",
					4,
					"バッシュI",
					2,
					"戦闘",
					"単体",
					"ATKをアップしこうげき");
		
		AddData(	"bash2",
					4,
					"バッシュII",
					2,
					"戦闘",
					"単体",
					"ATKをアップしこうげき");
		
		AddData(	"bash3",
					4,
					"バッシュIII",
					2,
					"戦闘",
					"単体",
					"ATKをアップしこうげき");
		
		AddData(	"bash4",
					4,
					"バッシュIV",
					2,
					"戦闘",
					"単体",
					"ATKをアップしこうげき");
		
		AddData(	"bash5",
					4,
					"バッシュV",
					2,
					"戦闘",
					"単体",
					"ATKをアップしこうげき");
		
		// RANGE is private, so "全体" versus "単体" reaches callers only through getRange, and
		// CharacterFunction's checks do not read it.
		AddData(	"rain1",
					5,
					"アローレインI",
					2,
					"戦闘",
					"全体",
					"ATKをアップしぜんたいこうげき");
		
		AddData(	"rain2",
					5,
					"アローレインII",
					2,
					"戦闘",
					"全体",
					"ATKをアップしぜんたいこうげき");
		
		AddData(	"rain3",
					5,
					"アローレインIII",
					2,
					"戦闘",
					"全体",
					"ATKをアップしぜんたいこうげき");
		
		AddData(	"rain4",
					5,
					"アローレインIV",
					2,
					"戦闘",
					"全体",
					"ATKをアップしぜんたいこうげき");
		
		AddData(	"rain5",
					5,
					"アローレインV",
					2,
					"戦闘",
					"全体",
					"ATKをアップしぜんたいこうげき");
		
		// The burst tiers are "戦闘" and "単体", cost 3 SP and share texture 6.
		AddData(	"burst1",
					6,
					"バーストI",
					3,
					"戦闘",
					"単体",
					"まほうのちからでこうげき");
		
		AddData(	"burst2",
					6,
					"バーストII",
					3,
					"戦闘",
					"単体",
					"まほうのちからでこうげき");
		
		AddData(	"burst3",
					6,
					"バーストIII",
					3,
					"戦闘",
					"単体",
					"まほうのちからでこうげき");
		
		AddData(	"burst4",
					6,
					"バーストIV",
					3,
					"戦闘",
					"単体",
					"まほうのちからでこうげき");
		
		AddData(	"burst5",
					6,
					"バーストV",
					3,
					"戦闘",
					"単体",
					"まほうのちからでこうげき");
		
		// enburst and eagle are single entries without tiers; eagle's cost of 1 is the lowest
		// apart from "none", matched only by haisui.
		AddData(	"enburst",
					7,
					"エンバースト",
					2,
					"戦闘",
					"単体",
					"こうげきをまほうぞくせいにする");
		
		AddData(	"eagle",
					8,
					"イーグルショット",
					1,
					"戦闘",
					"単体",
					"こうげきがかならずあたる");
		
		AddData(	"nagi1",
					9,
					"なぎはらいI",
					3,
					"戦闘",
					"全体",
					"てきぜんたいをこうげき");
		
		AddData(	"nagi2",
					9,
					"なぎはらいII",
					3,
					"戦闘",
					"全体",
					"てきぜんたいをこうげき");
		
		AddData(	"nagi3",
					9,
					"なぎはらいIII",
					3,
					"戦闘",
					"全体",
					"てきぜんたいをこうげき");
		
		AddData(	"nagi4",
					9,
					"なぎはらいIV",
					3,
					"戦闘",
					"全体",
					"てきぜんたいをこうげき");
		
		AddData(	"nagi5",
					9,
					"なぎはらいV",
					3,
					"戦闘",
					"全体",
					"てきぜんたいをこうげき");
		
		AddData(	"assasin",
					10,
					"あんさつ",
					4,
					"戦闘",
					"単体",
					"こうげきがクリティカル");
		
		// Codes such as etel1 and potion1 also exist in DatabaseItem, but the tables belong to
		// separate components, so the shared strings do not collide.
		AddData(	"etel1",
					11,
					"いしうすI",
					6,
					"スロット",
					"",
					"スロットにエーテルをついか");
		
		AddData(	"etel2",
					11,
					"いしうすII",
					6,
					"スロット",
					"",
					"スロットにエーテルをついか");
		
		AddData(	"etel3",
					11,
					"いしうすIII",
					6,
					"スロット",
					"",
					"スロットにエーテルをついか");
		
		AddData(	"etel4",
					11,
					"いしうすIV",
					6,
					"スロット",
					"",
					"スロットにエーテルをついか");
		
		AddData(	"etel5",
					11,
					"いしうすV",
					6,
					"スロット",
					"",
					"スロットにエーテルをついか");
		
		AddData(	"potion1",
					12,
					"こうごうせいI",
					5,
					"スロット",
					"",
					"スロットにポーションをついか");
		
		AddData(	"potion2",
					12,
					"こうごうせいII",
					5,
					"スロット",
					"",
					"スロットにポーションをついか");
		
		AddData(	"potion3",
					12,
					"こうごうせいIII",
					5,
					"スロット",
					"",
					"スロットにポーションをついか");
		
		AddData(	"potion4",
					12,
					"こうごうせいIV",
					5,
					"スロット",
					"",
					"スロットにポーションをついか");
		
		AddData(	"potion5",
					12,
					"こうごうせいV",
					5,
					"スロット",
					"",
					"スロットにポーションをついか");
		
		// At 8 SP, the weapon tiers are the most expensive entries in the table.
		AddData(	"weapon1",
					13,
					"ぶきやI",
					8,
					"スロット",
					"",
					"スロットにぶきやをついか");
		
		AddData(	"weapon2",
					13,
					"ぶきやII",
					8,
					"スロット",
					"",
					"スロットにぶきやをついか");
		
		AddData(	"weapon3",
					13,
					"ぶきやIII",
					8,
					"スロット",
					"",
					"スロットにぶきやをついか");
		
		AddData(	"weapon4",
					13,
					"ぶきやIV",
					8,
					"スロット",
					"",
					"スロットにぶきやをついか");
		
		AddData(	"weapon5",
					13,
					"ぶきやV",
					8,
					"スロット",
					"",
					"スロットにぶきやをついか");
		
		AddData(	"defence1",
					14,
					"ぼうぐやI",
					6,
					"スロット",
					"",
					"スロットにぼうぐをついか");
		
		AddData(	"defence2",
					14,
					"ぼうぐやII",
					6,
					"スロット",
					"",
					"スロットにぼうぐをついか");
		
		AddData(	"defence3",
					14,
					"ぼうぐやIII",
					6,
					"スロット",
					"",
					"スロットにぼうぐをついか");
		
		AddData(	"defence4",
					14,
					"ぼうぐやIV",
					6,
					"スロット",
					"",
					"スロットにぼうぐをついか");
		
		AddData(	"defence5",
					14,
					"ぼうぐやV",
					6,
					"スロット",
					"",
					"スロットにぼうぐをついか");
		
		AddData(	"provoc1",
					15,
					"ちょうはつI",
					7,
					"スロット",
					"",
					"スロットにエンカウントをついか");
		
		AddData(	"provoc2",
					15,
					"ちょうはつII",
					7,
					"スロット",
					"",
					"スロットにエンカウントをついか");
		
		AddData(	"provoc3",
					15,
					"ちょうはつIII",
					7,
					"スロット",
					"",
					"スロットにエンカウントをついか");
		
		AddData(	"provoc4",
					15,
					"ちょうはつIV",
					7,
					"スロット",
					"",
					"スロットにエンカウントをついか");
		
		AddData(	"provoc5",
					15,
					"ちょうはつV",
					7,
					"スロット",
					"",
					"スロットにエンカウントをついか");
		
		// step has a single tier and, like the other "スロット" skills, costs SP but is never reported
		// usable by DoBattleSkill.
		AddData(	"step",
					16,
					"ステップ",
					6,
					"スロット",
					"",
					"さゆうのエンカウトをスカにする");
		
		// A "回復" skill with range "全体": it passes DoBattleSkill when SP is at least 3, but
		// BattleSkillSycolo returns false for it.
		AddData(	"cure1",
					17,
					"キュアーI",
					3,
					"回復",
					"全体",
					"ぜんいんのHPをかいふく");
		
		AddData(	"cure2",
					17,
					"キュアーII",
					3,
					"回復",
					"全体",
					"ぜんいんのHPをかいふく");
		
		AddData(	"cure3",
					17,
					"キュアーIII",
					3,
					"回復",
					"全体",
					"ぜんいんのHPをかいふく");
		
		AddData(	"cure4",
					17,
					"キュアーIV",
					3,
					"回復",
					"全体",
					"ぜんいんのHPをかいふく");
		
		AddData(	"cure5",
					17,
					"キュアーV",
					3,
					"回復",
					"全体",
					"ぜんいんのHPをかいふく");
		
		// The revival tiers are "回復" and "単体" and cost 3, like the heal tiers.
		AddData(	"reza1",
					18,
					"リザレクトI",
					3,
					"回復",
					"単体",
					"きぜつをかいふくする");
		
		AddData(	"reza2",
					18,
					"リザレクトII",
					3,
					"回復",
					"単体",
					"きぜつをかいふくする");
		
		AddData(	"reza3",
					18,
					"リザレクトIII",
					3,
					"回復",
					"単体",
					"きぜつをかいふくする");
		
		AddData(	"reza4",
					18,
					"リザレクトIV",
					3,
					"回復",
					"単体",
					"きぜつをかいふくする");
		
		AddData(	"reza5",
					18,
					"リザレクトV",
					3,
					"回復",
					"単体",
					"きぜつをかいふくする");
		
		AddData(	"haisui",
					19,
					"はいすいのじん",
					1,
					"戦闘",
					"単体",
					"HPがすくないとATKアップ");
	}
	
	/// <summary>
	/// NAME.Add runs first, so a repeated code throws before any table changes, and Awake stops
	/// registering the skills after it.
	/// </summary>
	private void AddData(	string	code,
							int		index,
							string	name,
							int		sp,
							string	element,
							string	range,
							string	info)
	{
		NAME.Add(		code,	name);
		SP.Add(			code,	sp);
		ELEMENT.Add(	code,	element);
		RANGE.Add(		code,	range);
		INFO.Add(		code,	info);
		TEXTURE.Add(	code, 	SKILLTEXTURE[index]);
	}
	
	public string	getElement(string code)	{	return (string)ELEMENT[code];	}
	public string	getRange(string code)	{	return (string)RANGE[code];		}
	public string	getName(string code)	{	return (string)NAME[code];		}
	public string	getInfo(string code)	{	return (string)INFO[code];		}
	/// <summary>
	/// getSp unboxes the lookup, so an unregistered code throws; the other getters return null for
	/// it, and a null element matches neither check in CharacterFunction.
	/// </summary>
	public int		getSp(string code)		{	return (int)SP[code];			}
	public Texture	getTexture(string code)	{	return (Texture)TEXTURE[code];	}
}
