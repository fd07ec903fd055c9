using UnityEngine;

/// <summary>
/// Front for the battle field. It routes calls to the generator objects and to the sibling camera,
/// enemy and item components on this GameObject.
/// </summary>
public class PolyFieldViewManager : MonoBehaviour {
	
	// POLY FIELD DATA.
	public GameObject[]   FieldLight;			// Field Light.
	/// <summary>
	/// Filled in Start with each light's configured intensity before the lights are set to 0. The
	/// original values stay readable through getFIeldLightIntensity.
	/// </summary>
	private float[]       FieldLightIntensity;	// Light Intensity.
	public GameObject     PartyManager;			// Player party info.
	public GameObject     EnemyManager;			// Enemy party info.
	public GameObject[] PolyPlayerBox = new GameObject[3];
	public GameObject[] PolyEnemyBox;			// Enemy party object.
	public GameObject     PolyFieldCamera;		// Poly Field Camera.
	public GameObject     GeneratorByCritical;	// Critical Icon Generator.
	public GameObject     GeneratorByMiss;		// Miss Icon Generator.
	public GameObject     GeneratorBySkillIcon;	// Skill Icon Generator.
	public GameObject     GeneratorByDamage;	// Damage Icon Generator.
	public GameObject     GeneratorByHeal;		// Heal Icon Generator.
	public GameObject     GeneratorByResultCoin;// Result Coin Generator.
	public GameObject     GeneratorBoss;		// Boss Generator.
	
	// GetField Light Intensity.
	public float[] getFIeldLightIntensity () {
		return this.FieldLightIntensity;
	}
	
	// GetField Light Intensity.
	public float getFIeldLightIntensity (int index) {
		// Null until Start has run. The index must be below FieldLight.Length.
		return this.FieldLightIntensity[index];
	}
	
	// Use Method By Update.
	void Update () {
		
		// For Develop.
		if (Debug.isDebugBuild && Input.GetKeyUp(KeyCode.D)) {
			// Works only in development builds. Key D drops one field item.
			CreateFieldItem(1,"yadoya");
		}
		
	}
	
	// Use Method By Start.
	void Start () {
		
		// Create Light Intensity List.
		FieldLightIntensity = new float[FieldLight.Length];
		
		// Init Field Light.
		for (int i=0; i<FieldLight.Length; i++) {
			FieldLightIntensity[i] = FieldLight[i].light.intensity;
			// The lights start dark. Their recorded intensities are kept in FieldLightIntensity.
			FieldLight[i].light.intensity = 0;
		}
		
	}
	
	
	// Create Result Coin.
	public void CreateResultCoin(Vector3[] CreatePosition) {
		GeneratorByResultCoin.GetComponent<CoinGenerator>().CreateCoinMotion(CreatePosition);
	}
	
	// Get Coin Motion End.
	public bool getMotionEndResultCoin() {
		return GeneratorByResultCoin.GetComponent<CoinGenerator>().getMotionEnd();
	}
	
	
	// Create Miss.
	public void CreateMiss(Vector3[] CreatePosition) {
		GeneratorByMiss.GetComponent<MissGenerator>().CreateMissMotion(CreatePosition);
	}
	
	// Get Miss Motion End.
	public bool getMotionEndMiss() {
		return GeneratorByMiss.GetComponent<MissGenerator>().getMotionEnd();
	}
	
	
	// Create Critical.
	public void CreateCritical(Vector3[] CreatePosition) {
		GeneratorByCritical.GetComponent<CriticalGenerator>().CreateCriticalMotion(CreatePosition);
	}
	
	// Get Critical Motion End.
	public bool getMotionEndCritical() {
		return GeneratorByCritical.GetComponent<CriticalGenerator>().getMotionEnd();
	}
	
	
	
	// Create SkillIcon.
	public void CreateSkillIcon(Vector3 CreatePosition, string skillcode) {
		GeneratorBySkillIcon.GetComponent<EffectIconGenerator>().CreateEffectIcon(CreatePosition, skillcode);
	}
	
	// Get SkillIcon Motion End.
	public bool getMotionEndSkillIcon() {
		return GeneratorBySkillIcon.GetComponent<EffectIconGenerator>().getMotionEnd();
	}
	
	
	// Create A Damage Icon.
	public void CreateDamage(int getDamage,Vector3 getPosition) {
		GeneratorByDamage.GetComponent<DamageGenerator>().CreateDamage(getDamage,getPosition);
	}
	// Create A Damage Icon(Poly).
	public void CreateDamage(int[] getDamage,Vector3[] getPosition) {
		GeneratorByDamage.GetComponent<DamageGenerator>().CreateDamage(getDamage,getPosition);
	}
	// Get Damage Motion End.
	public bool getMotionEndDamage() {
		return GeneratorByDamage.GetComponent<DamageGenerator>().getMotionEnd();
	}
	// Destroy Damage.
	public void DestroyDamage() {
		GeneratorByDamage.GetComponent<DamageGenerator>().initInstance();
	}
	
	
	// Create A Damage(Heal) Icon(Poly).
	public void CreateHeal(int[] getDamage,Vector3[] getPosition) {
		// Heal numbers reuse the DamageGenerator type on a separate object, so heal and damage
		// have their own end state and cleanup.
		GeneratorByHeal.GetComponent<DamageGenerator>().CreateDamage(getDamage,getPosition);
	}
	// Create A Damage(Heal) Icon.
	public void CreateHeal(int getDamage,Vector3 getPosition) {
		GeneratorByHeal.GetComponent<DamageGenerator>().CreateDamage(getDamage,getPosition);
	}
	// Get Heal Motion End.
	public bool getMotionEndHeal() {
		return GeneratorByHeal.GetComponent<DamageGenerator>().getMotionEnd();
	}
	// Destroy Heal.
	public void DestroyHeal() {
		GeneratorByHeal.GetComponent<DamageGenerator>().initInstance();
	}
	
	
	// Set Poly Motion Pyon.(If TRUE : player, false : Enemy.)
	public void setMotionPyon (bool player, int index) {
		if (player) {
			// index must be valid for PolyPlayerBox (3 slots) or PolyEnemyBox, which is null when
			// no enemies exist.
			MotionPyonPyon script = this.PolyPlayerBox[index].GetComponent<MotionPyonPyon>();
			Vector3 getPosition   = this.PolyPlayerBox[index].transform.position;
			script.setLaunch(getPosition);
		} else {
			MotionPyonPyon script = this.PolyEnemyBox[index].GetComponent<MotionPyonPyon>();
			Vector3 getPosition   = this.PolyEnemyBox[index].transform.position;
			script.setLaunch(getPosition);
		}
	}
	
	// Get Motion End.
	public bool getMotionEndPyon(bool player, int index) {
		MotionPyonPyon script = null;
		if (player) {
			script = this.PolyPlayerBox[index].GetComponent<MotionPyonPyon>();
		} else {
			script = this.PolyEnemyBox[index].GetComponent<MotionPyonPyon>();
		}
		
		return script.getMotionEnd();
	}
	
	
	
	// Set Poly Motion Kururi.(If TRUE : player, false : Enemy.)
	public void setMotionKururi (bool isPlayer, int index) {
		if (isPlayer) {
			
			PartyManager script = this.PartyManager.GetComponent<PartyManager>();
			
			// The party or enemy manager is read at the same index as the box, so both must keep
			// the same order.
			string skillCharaCode = script.getPlayerAccesser(index).getCode();
			MotionKururi motScript = PolyPlayerBox[index].GetComponent<MotionKururi>();
			Vector3 getPosition = PolyPlayerBox[index].transform.position;
			motScript.setLaunch(getPosition, skillCharaCode);
			
		} else {
			
			EnemyManager script = this.EnemyManager.GetComponent<EnemyManager>();
			
			string skillCharaCode = script.getEnemyAccesser(index).getCode();
			MotionKururi motScript = PolyEnemyBox[index].GetComponent<MotionKururi>();
			Vector3 getPosition = PolyEnemyBox[index].transform.position;
			motScript.setLaunch(getPosition, skillCharaCode);
			
		}
	}
	
	// Get Motion End.
	public bool getMotionKururiEnd(bool player, int index) {
		MotionKururi script = null;
		if (player) {
			script = this.PolyPlayerBox[index].GetComponent<MotionKururi>();
		} else {
			script = this.PolyEnemyBox[index].GetComponent<MotionKururi>();
		}
		
		return script.getMotionEnd();
	}
	
	
	
	// Active Texture.
	public void setCharaTexureStyle(bool player, int index, string getStyle) {
		
		// Get Managers.
		PartyManager    partyData = this.PartyManager.GetComponent<PartyManager>();
		EnemyManager    enemyData = this.EnemyManager.GetComponent<EnemyManager>();
		CharacterAccesser accesser;
		PolyPlaneClip dataClip = null;
		
		// Get Player / Enemy.
		if (player) {
			accesser = partyData.getPlayerAccesser(index);
			dataClip = PolyPlayerBox[index].GetComponent<PolyPlaneClip>();
		} else {
			accesser = enemyData.getEnemyAccesser(index);
			dataClip = PolyEnemyBox[index].GetComponent<PolyPlaneClip>();
		}
		
		// Check Style.
		switch (getStyle) {
			
			case ("stand"):
				// Both faces get the same texture so the plane looks the same from either side.
				dataClip.Front.renderer.material.mainTexture = accesser.getTextureStand();
				dataClip.Back.renderer.material.mainTexture = accesser.getTextureStand();
				break;
			
			case ("action"):
				dataClip.Front.renderer.material.mainTexture = accesser.getTextureAction();
				dataClip.Back.renderer.material.mainTexture = accesser.getTextureAction();
				break;
			
			case ("death"):
				dataClip.Front.renderer.material.mainTexture = accesser.getTextureDeath();
				dataClip.Back.renderer.material.mainTexture = accesser.getTextureDeath();
				break;
		}
		
	}
	
	
	
	// Update Follow Texture.
	public void updatePlayerTexture() {
		
		// Get Managers.
		DatabaseCharacter dbChara=GameObject.FindGameObjectWithTag("DbChara").GetComponent<DatabaseCharacter>();
		PartyManager partyData = this.PartyManager.GetComponent<PartyManager>();
		
		// Update Player Texture.
		for (int i=0; i<PolyPlayerBox.Length; i++) {
			CharacterAccesser getParty = partyData.getPlayerAccesser(i);
			string charaCode = getParty.getCode();
			PolyPlaneClip script = PolyPlayerBox[i].GetComponent<PolyPlaneClip>();
			Material mat1 = script.Front.renderer.material;
			Material mat2 = script.Back.renderer.material;
			mat1.mainTexture = dbChara.getTexStand(charaCode);
			mat2.mainTexture = dbChara.getTexStand(charaCode);
		}
		
	}
	
	
	
	
	// Create Enemies.
	public void CreateEnemy() {
		EnemyManager enemyData = this.EnemyManager.GetComponent<EnemyManager>();
		// The enemy generator must sit on this same GameObject.
		this.GetComponent<PolyFieldEnemyGenerator>().CreateEnemy(enemyData);
	}
	// Get Enemy Fall Motion End.
	public bool getEnemyFallEnd() {
		return this.GetComponent<PolyFieldEnemyGenerator>().getMotionEnemyFallEnd();
	}
	// Destroy All Enemy.
	public void DestroyAllEnemy() {
		this.GetComponent<PolyFieldEnemyGenerator>().DestroyAllEnemy();
	}
	
	
	// Create FieldItem Chance.
	public void CreateFieldItem(int createNum, string fieldItemCode) {
		this.GetComponent<PolyFieldDropItemGenerator>().CreateFieldItem(createNum, fieldItemCode);
	}
	// Get Motion End.
	public bool CreateItemMotionEnd() {
		return this.GetComponent<PolyFieldDropItemGenerator>().getItemMotionEnd();
	}
	// Destroy All Item.
	public void CreateItemAllDestroy() {
		this.GetComponent<PolyFieldDropItemGenerator>().DestroyAllItem();
	}
	
	
	// Camera Move Set.
	public void CameraMove(int getTriger) {
		this.GetComponent<PolyFieldCameraController>().setLaunch(getTriger);
	}
	
	// Get Camera Move End.
	public bool CameraMoveEnd() {
		// Negated because the controller reports true while moving.
		return !this.GetComponent<PolyFieldCameraController>().getMoveEnd();
	}
	
}
