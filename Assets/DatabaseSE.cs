/*
 * Maps sound effect codes to AudioClips from the inspector array SoundEffect, indexed by
 * registration order in Awake; getSoundEffect returns null for an unknown code.
 */
using UnityEngine;
using System.Collections;

public class DatabaseSE : MonoBehaviour {
	
	public AudioClip[]	SoundEffect;
	
	private Hashtable	SE = new Hashtable();
	
	void Awake () {
		
		int index = 0;
		
		// index advances after every call, so the 25 codes take 0 to 24 in listing order.
		// Inserting a line shifts every later clip, and SoundEffect needs at least 25 entries.
		AddData("pyoko", index);
		index++;
		AddData("useitem", index);
		index++;
		AddData("select", index);
		index++;
		AddData("coin", index);
		index++;
		AddData("skillAssasin", index);
		index++;
		AddData("skillNagiharai", index);
		index++;
		AddData("skillEagle", index);
		index++;
		AddData("skillSlow", index);
		index++;
		AddData("skillSlot", index);
		index++;
		AddData("skillBash", index);
		index++;
		AddData("clear", index);
		index++;
		AddData("powerup", index);
		index++;
		AddData("heal", index);
		index++;
		AddData("rout", index);
		index++;
		AddData("critical", index);
		index++;
		AddData("miss", index);
		index++;
		AddData("attack", index);
		index++;
		AddData("poyon", index);
		index++;
		AddData("occup", index);
		index++;
		AddData("slotrebar", index);
		index++;
		AddData("slotbutton", index);
		index++;
		AddData("skillBurst", index);
		index++;
		AddData("gameover", index);
		index++;
		AddData("alarm", index);
		index++;
		AddData("talk", index);
		index++;
	}
	
	private void AddData(string code, int index)
	{
		SE.Add(code, SoundEffect[index]);
	}
	
	public AudioClip getSoundEffect(string code){
		return (AudioClip)SE[code];
	}
}
