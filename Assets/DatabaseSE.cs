using UnityEngine;
using System.Collections;

public class DatabaseSE : MonoBehaviour {
	
	public AudioClip[]	SoundEffect;
	
	private Hashtable	SE = new Hashtable();
	
	void Awake () {
		
		int a = 0;
		
		AddData("pyoko", a);
		a++;
		AddData("useitem", a);
		a++;
		AddData("select", a);
		a++;
		AddData("coin", a);
		a++;
		AddData("skillAssasin", a);
		a++;
		AddData("skillNagiharai", a);
		a++;
		AddData("skillEagle", a);
		a++;
		AddData("skillSlow", a);
		a++;
		AddData("skillSlot", a);
		a++;
		AddData("skillBash", a);
		a++;
		AddData("clear", a);
		a++;
		AddData("powerup", a);
		a++;
		AddData("heal", a);
		a++;
		AddData("rout", a);
		a++;
		AddData("critical", a);
		a++;
		AddData("miss", a);
		a++;
		AddData("attack", a);
		a++;
		AddData("poyon", a);
		a++;
		AddData("occup", a);
		a++;
		AddData("slotrebar", a);
		a++;
		AddData("slotbutton", a);
		a++;
		AddData("skillBurst", a);
		a++;
		AddData("gameover", a);
		a++;
		AddData("alarm", a);
		a++;
		AddData("talk", a);
		a++;
	}
	
	private void AddData(string code, int index)
	{
		SE.Add(code, SoundEffect[index]);
	}
	
	public AudioClip getSoundEffect(string code){
		return (AudioClip)SE[code];
	}
}
