/*
 * Holds the raw save fields as public values that SaveDataAccesser reads and writes. It persists
 * across scene loads, and its field defaults hold only until values are loaded or initialized.
 */
using UnityEngine;

public class SaveDataVariable : MonoBehaviour {
	private const int GATYA_CODELIST_MAX = 99;

	public int GAME_GATYA_NUM;
	public int GAME_MONEY;
	public int GAME_PLAYSTAGE;
	public int STAGE_SHOPRANK;
	public int STAGE_CLEAR_NUM;
	public int STAGE_CHOICE_STAGE;
	public int OPTION_SPEED;
	public int DESTROY_BODY;

	public string[] GAME_PLAYER_CODE = {"samurai1","priest1","archer1"};
	public string[] GAME_HAVEITEM_CODE = {"potion1","potion2","potion3","potion4"};
	/// <summary>
	/// Entries start as null until initialization or a load fills them.
	/// </summary>
	public string[] STAGE_GATYA_CODELIST = new string[GATYA_CODELIST_MAX];
	public bool OPTION_SE = true;
	public bool OPTION_BGM = true;
	public bool TITLE_CUT;

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(this);
	}
}
