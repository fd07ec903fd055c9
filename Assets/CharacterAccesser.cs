/*
 * Wraps the CharacterVariable component on the same GameObject with one getter and one setter per
 * field, so other scripts read and write character stats through it. Awake fetches that component
 * once into Var, and every accessor goes through Var. The setters for ATK, DEF, SPD and HIT clamp
 * through setStateFunc, and HP and SP clamp through setHpFunc and setSpFunc against the current
 * maxima. The remaining setters store their argument unchanged.
 */
using UnityEngine;

public class CharacterAccesser : MonoBehaviour {
	
	//キャラステ最大・最小定数
	private const int STATE_MIN		= 1;
	/// <summary>
	/// Together with STATE_MIN, this keeps stats routed through setStateFunc within 1 to 255
	/// inclusive.
	/// </summary>
	private const int STATE_MAX		= 255;
	/// <summary>
	/// Global caps for HP and SP, checked only after the character's own HPMAX or SPMAX.
	/// </summary>
	private const int STATE_HPMAX	= 999;
	private const int STATE_SPMAX	= 999;
	
	private CharacterVariable Var;
	
	void Awake()
	{
		// Var is assigned only here, so an accessor called before Awake, or on a GameObject
		// without CharacterVariable, throws NullReferenceException.
		Var	= (CharacterVariable)gameObject.GetComponent("CharacterVariable");
	}

	//ゲッター
	public string		getCode()			{	return Var.CODE;			}
	public int			getHP()				{	return Var.HP;				}
	public int			getSP()				{	return Var.SP;				}
	public bool			getPlayer()			{	return Var.PLAYER;			}
	public bool			getBoss()			{	return Var.BOSS;			}
	public string		getName()			{	return Var.NAME;			}
	public int			getAtk()			{	return Var.ATK;				}
	public int			getDef()			{	return Var.DEF;				}
	public int			getMDef()			{	return Var.MDEF;			}
	public int			getSpd()			{	return Var.SPD;				}
	public int			getHit()			{	return Var.HIT;				}
	public int			getCri()			{	return Var.CRI;				}
	public int			getHpMax()			{	return Var.HPMAX;			}
	public int			getSpMax()			{	return Var.SPMAX;			}
	public string		getSkillCode()		{	return Var.SKILL;			}
	public int			getSkillUsePer()	{	return Var.SKILLUSE_PER;	}
	public bool			getActive()			{	return Var.ACTIVE;			}
	public int			getActiveGuage()	{	return Var.ACTIVE_GUAGE;	}
	public float		getActiveTimer()	{	return Var.ACTIVE_TIMER;	}
	public bool			getUseSkill()		{	return Var.USE_SKILL;		}
	public Texture		getTextureStand()	{	return Var.TEX_STAND;		}
	public Texture		getTextureAction()	{	return Var.TEX_ACTION;		}
	public Texture		getTextureDeath()	{	return Var.TEX_DEATH;		}
	public Texture		getTextureSkill()	{	return Var.TEX_SKILL;		}
	
	//セッター
	public void setCode(string getCode){
		Var.CODE = getCode;
	}
	
	public void setSkillUsePer(int getValue){
		Var.SKILLUSE_PER = getValue;
	}
	
	public void setName(string name){
		Var.NAME = name;
	}
	
	/// <summary>
	/// ATK, DEF, SPD and HIT pass through setStateFunc, while MDEF, CRI, HPMAX, SPMAX and
	/// SKILLUSE_PER are stored exactly as given.
	/// </summary>
	public void setAtk(int getValue){
		Var.ATK = setStateFunc(getValue);
	}
	
	public void setDef(int getValue){
		Var.DEF = setStateFunc(getValue);
	}
	
	public void setMDef(int getValue){
		Var.MDEF = getValue;
	}
	
	public void setSpd(int getValue){
		Var.SPD = setStateFunc(getValue);
	}
	
	public void setHit(int getValue){
		Var.HIT = setStateFunc(getValue);
	}
	
	public void setCri(int getValue){
		Var.CRI = getValue;
	}
	
	public void setHpMax(int getValue){
		Var.HPMAX = getValue;
	}
	
	public void setSpMax(int getValue){
		Var.SPMAX = getValue;
	}
	
	/// <summary>
	/// The clamp uses the HPMAX stored at call time, so HPMAX must be set first;
	/// ParameterInitFromDB orders its calls that way.
	/// </summary>
	public void setHP(int getValue){
		Var.HP = setHpFunc(getValue);
	}
	
	public void setSP(int getValue){
		Var.SP = setSpFunc(getValue);
	}
	
	public void setActive(bool getBool){
		Var.ACTIVE = getBool;
	}
	
	public void setActiveGuage(int getValue){
		Var.ACTIVE_GUAGE = getValue;
	}
	
	public void setActiveTimer(float getTimer){
		Var.ACTIVE_TIMER = getTimer;
	}
	
	public void setPlayer(bool getBool){
		Var.PLAYER = getBool;
	}	
	
	public void setBoss(bool getBool){
		Var.BOSS = getBool;
	}	
	
	public void setSkillCode(string getCode){
		Var.SKILL = getCode;
	}
	
	public void setUseSkill(bool flag){
		Var.USE_SKILL = flag;
	}
	
	public void setTextureStand(Texture tex){
		Var.TEX_STAND = tex;
	}
	
	public void setTextureAction(Texture tex){
		Var.TEX_ACTION = tex;
	}
	
	public void setTextureDeath(Texture tex){
		Var.TEX_DEATH = tex;
	}
	
	public void setTextureSkill(Texture tex){
		Var.TEX_SKILL = tex;
	}
	
	//各機能のための内部関数
	private int setSpFunc(int getValue)
	{
		//現在SPのMAXを超えてたらMAXの値を返す
		if(getValue > Var.SPMAX){
			return Var.SPMAX;
			
		//全体SPのMAXを超えてたら全体SPのMAXの値を返す
		} else if(getValue > STATE_SPMAX){
			// This line is reached only when the value is at most SPMAX, so 999 caps it only when
			// SPMAX itself is above 999.
			return STATE_SPMAX;
			
		//マイナスならゼロの値を返す
		} else if(getValue < 0){
			return 0;
		}
		
		//特に問題が無ければそのまま値を返す
		return getValue;
	}
	
	/// <summary>
	/// HPMAX is checked before the 999 cap. With HPMAX 500, an input of 600 gives 500, -3 gives 0
	/// and 320 stays 320.
	/// </summary>
	private int setHpFunc(int getValue)
	{
		//現在HPのMAXを超えてたらMAXの値を返す
		if(getValue > Var.HPMAX){
			return Var.HPMAX;
			
		//全体HPのMAXを超えてたら全体HPのMAXの値を返す
		} else if(getValue > STATE_HPMAX){
			return STATE_HPMAX;
			
		//マイナスならゼロの値を返す
		} else if(getValue < 0){
			return 0;
		}
		
		//特に問題が無ければそのまま値を返す
		return getValue;
	}
	
	/// <summary>
	/// An input of 0 or any negative becomes 1, 300 becomes 255 and 120 is returned as is, so a
	/// clamped stat is never zero.
	/// </summary>
	private int setStateFunc(int getValue)
	{
		//ステータスが1より小さかったら1の値を返す
		if(getValue < STATE_MIN){
			return STATE_MIN;
		
		//ステータスが255より大きかったら255の値を返す
		} else if(getValue > STATE_MAX){
			return STATE_MAX;
		}
		
		//特に問題が無ければそのまま値を返す
		return getValue;
		
	}
		
}
