/*
 * Builds one plate icon per reel level from the StageDataTemplate on the StageData object, lays
 * them out evenly across PlateAreaBoard's width, then hides the board itself. Each icon's
 * OverTexture child marks the current level with OverPlayer, and setAllFlagHUD marks every icon
 * with OverFlag. Updates are skipped while this object is inactive.
 */
using UnityEngine;

public class SlotLvHUDManager : MonoBehaviour {

	public GameObject Manager;
	
	public GameObject PlateIconBase;
	public GameObject PlateAreaBoard;
	
	public Texture OverFlag;
	
	public Texture OverPlayer;
	
	
	private GameObject[] InstancePlateIcon;

	void Start () {
		CreateIconPlate();
		PlateAreaBoard.SetActiveRecursively(false);
	}
	
	private void CreateIconPlate(){
		StageDataTemplate STAGE = GameObject.FindGameObjectWithTag("StageData").GetComponent<StageDataTemplate>();
	
		InstancePlateIcon = new GameObject[STAGE.getReelLevelLength()];
		// The board width is split into count+1 gaps so icons stay inside the edges; width 10 with
		// 4 icons gives 2, placing them at the left edge +2, +4, +6, +8.
		float setDistance = PlateAreaBoard.transform.localScale.x / (InstancePlateIcon.Length+1.0f);
		for(int i = 0; i < InstancePlateIcon.Length;i++){
			InstancePlateIcon[i] = (GameObject)Instantiate(PlateIconBase);
			GameObjectManager Settings = InstancePlateIcon[i].GetComponent<GameObjectManager>();
	
			Settings.getGameObectFromName("PlateTexture").guiTexture.texture = STAGE.StagePlateIcon;
			
			// Icons go under the board's parent, not the board, so hiding the board leaves them
			// visible.
			InstancePlateIcon[i].transform.parent = PlateAreaBoard.transform.parent;
	
			float SetX = PlateAreaBoard.transform.position.x - (PlateAreaBoard.transform.localScale.x/2) + setDistance + (setDistance*i);
			float SetY = PlateAreaBoard.transform.position.y;
			// Each icon is 2 further along Z than the previous one, and its plate is placed 1
			// lower in Z than its overlay.
			float SetZ = PlateAreaBoard.transform.position.z + (i*2);
			Settings.getGameObectFromName("OverTexture").transform.position = new Vector3(SetX,SetY,SetZ);
			Settings.getGameObectFromName("PlateTexture").transform.position = new Vector3(SetX,SetY,SetZ-1);
			// The first level starts marked as the player's.
			if(i == 0){
				Settings.getGameObectFromName("OverTexture").guiTexture.texture = OverPlayer;
				}else{
					Settings.getGameObectFromName("OverTexture").guiTexture.texture = null;
					}
			}
		}
	
	public void ShowGameObject(){
		// Reactivating recursively also shows the board, so it is hidden again.
		gameObject.SetActiveRecursively(true);
		PlateAreaBoard.SetActiveRecursively(false);
		}
	public void HideGameObject(){
		gameObject.SetActiveRecursively(false);
		}
	public void updateHUD(int getSlotLv){
		if(gameObject.active){
			for(int i = 0; i < InstancePlateIcon.Length;i++){
				// Levels are 1-based: level 1 marks icon 0, and a level outside 1..count clears
				// every mark.
				int currentIndex = getSlotLv - 1;
				GameObjectManager plateIcon = InstancePlateIcon[i].GetComponent<GameObjectManager>();
				if(i == currentIndex){
					plateIcon.getGameObectFromName("OverTexture").guiTexture.texture = OverPlayer;
					}else{
						plateIcon.getGameObectFromName("OverTexture").guiTexture.texture = null;
						}
				}
			}
		}
	public void setAllFlagHUD(){
			if(gameObject.active){
			for(int i = 0; i < InstancePlateIcon.Length;i++){
				GameObjectManager plateIcon = InstancePlateIcon[i].GetComponent<GameObjectManager>();
				plateIcon.getGameObectFromName("OverTexture").guiTexture.texture = OverFlag;
					}
		}
	}
}
