/*
 * Damage is attack squared over defence (floored at 1), truncated and at least 1. A critical hit
 * lowers defence by 15, capped at attack. For example, atk 20 and def 10 give 40.
 */
using UnityEngine;

public class DamageCalculator : MonoBehaviour {

	private int MinAtkDamage = 1;

	//ダメージの計算
	public int getDamage(int getAtk , int getDef , bool critical){
		float atk = (float)getAtk;
		float def = (float)getDef;
		if(critical){
			def -= 15;
			if(def > atk){def = atk;}
			if(def < 1){def = 1;}
		}
		if(def < 1){def = 1;}
		float rate = atk / def;
		float dmgf = atk * rate;
		int damage = (int)dmgf;
		if(damage < MinAtkDamage){damage = MinAtkDamage;}
		return damage;
	}
}
