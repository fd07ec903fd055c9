/*
 * Puts a random character stand texture on each title-screen roller object and loads the
 * StageSelect scene when the left mouse button is released.
 */
using UnityEngine;

public class TitleManager : MonoBehaviour {
	
	public GameObject[] RollerCharacter;
	
	void Start () {
		DatabaseCharacter DBC = GameObject.FindGameObjectWithTag("DbChara").GetComponent<DatabaseCharacter>();
		for(int i=0; i<RollerCharacter.Length; i++) {
			// Each roller gets its own random draw, so the same character can appear on several
			// rollers.
			Texture TX = DBC.getTexStand(getCharacterCode());
			RollerCharacter[i].renderer.material.mainTexture = TX;
		}		
	}

	string getCharacterCode() {
		// Random.Range with int arguments excludes the upper bound, which gives 0 to 19, one value
		// per case.
		int num = Random.Range(0,20);
		switch(num) {
		case 0: return "healer1";
		case 1: return "timemage1";
		case 2: return "farmer1";
		case 3: return "bandit1";
		case 4: return "archer1";
		case 5: return "mage1";
		case 6: return "mageknight1";
		case 7: return "masket1";
		case 8: return "lancer1";
		case 9: return "defender1";
		case 10: return "ninja1";
		case 11: return "herb1";
		case 12: return "kususi1";
		case 13: return "weapon1";
		case 14: return "protect1";
		case 15: return "army1";
		case 16: return "dancer1";
		case 17: return "priest1";
		case 18: return "bishop1";
		case 19: return "samurai1";
		}
		return "bandit1";
	}
	
	void Update () {

		if(Input.GetMouseButtonUp(0)) {
			Application.LoadLevel("StageSelect");
		}
	}
}
