/*
 * Drives a scripted cutscene as a per-frame state machine: Update advances an integer Phase
 * through a fixed sequence of steps. The steps show typed dialogue, play character motions, move
 * the camera, swap textures and play sounds, then record the stage clear and load the StageSelect
 * scene. Dialogue steps come in pairs: one calls setTalkText, and the next calls updateTalk each
 * frame until updateButton reports the reader is done with the line. Only one motion runs at a
 * time, started by setMotion and stepped by updateMotion; timed phases, updateAttackSound and
 * updateFeedOut all share PhaseTimer. A skip button jumps straight to the final save step, and the
 * alpha of the Kuromaku object's material falls before phase 79 and rises from phase 79 on.
 */
using UnityEngine;

public class EngekiManager : MonoBehaviour {
	
	/// <summary>
	/// Duration in seconds of both the falling-alpha and rising-alpha fades; unlike the other
	/// timings it is a field, though nothing in this class changes it.
	/// </summary>
	private float FeedOutTime = 7.0f;
	/// <summary>
	/// Seconds for the opening camera pan; updateCameraMove divides elapsed time by this to get a
	/// 0-to-1 ratio.
	/// </summary>
	private const float CEMERA_MOVE_TIME = 29.0f;
	/// <summary>
	/// Total X travel of the pan, subtracted from START_POS, so camera X goes from 140 to -140.
	/// </summary>
	private const float MOVEVALUE_POS = 280.0f;
	/// <summary>
	/// Total yaw change of the pan, added to START_ROT, so yaw turns from -15 to 15 degrees.
	/// </summary>
	private const float MOVEVALUE_ROTY = 30.0f;
	private const float START_POS = 140.0f;
	private const float START_ROT = -15.0f;
	/// <summary>
	/// Jump height in units for motion kind 1; the rise and the fall each take MotionJumpTime
	/// seconds.
	/// </summary>
	private const float MotionJumpDistance = 8.0f;
	private const float MotionJumpTime = 0.07f;
	private const float MotionKururiTime = 0.2f;
	private const float MotionWalkTime = 1.1f;
	/// <summary>
	/// Minimum seconds between revealing dialogue characters in updateTalk.
	/// </summary>
	private const float NEXT_TIME = 0.03f;
	/// <summary>
	/// Threshold for talkCallSE; with a value of 1, the talk sound plays on every second revealed
	/// character.
	/// </summary>
	private const int TALK_CALL_SE_NUM = 1;
	public Font SmallFont;
	public Font LargeFont;
	public GameObject CameraGUI;
	public GameObject CameraPoly;
	public GameObject Talk;
	public GameObject SlotReel;
	public GameObject Owner;
	public GameObject Party;
	public GameObject Enemy;
	public GameObject PolyField;
	public GameObject TabView;
	public GameObject BackGroundMusic;
	public GameObject SoundEffect;
	
	private OwnerManager OWNER;
	private SlotReelManager SLOT;
	private TabViewManager TAB;
	private SoundBackPlayer BGM;
	private SoundEffectPlayer SE;
	private TalkManager TALK;
	private DatabaseCharacter DBCHARA;
	
	public GameObject Queen;
	public GameObject Camereon;
	public GameObject Excuter;
	public GameObject Farmer1;
	public GameObject Farmer2;
	public GameObject Sword;
	public Texture QueenStandRed;
	public Texture QueenStandBlue;
	public Texture QueenStandUtumuki;
	public Texture QueenStandOrz;
	public Texture SwordBlood;
	
	public GameObject Kuromaku;
	/// <summary>
	/// Current step of the cutscene; each Update runs the matching case, and a value with no case
	/// does nothing in the switch.
	/// </summary>
	private int Phase;
	/// <summary>
	/// Shared by the timed phases, the attack-sound pauses and the fade-out; each user zeroes it
	/// when its wait ends so the next user starts from zero.
	/// </summary>
	private float PhaseTimer;
	private float FeedInTimer;
	/// <summary>
	/// Elapsed time of the camera pan, zeroed in phase 25 and then reused by
	/// updateCameraMoveKururi.
	/// </summary>
	private float CameraTimer;
	private bool FeedOut;
	private bool FeedIn;
	/// <summary>
	/// Position in the attack sound sequence; nothing resets it, so the sequence runs once per
	/// component instance.
	/// </summary>
	private int AtkSoundCount;
	private bool AtkSoundWait;
	private float AtkSoundWaitTime;
	
	/// <summary>
	/// True while a motion runs; setMotion ignores requests while it is set, and several phases
	/// wait for it to go false.
	/// </summary>
	private bool MotionDoing;
	private GameObject MotionObject;
	/// <summary>
	/// Captured when a motion starts; all motion math offsets from these recorded values rather
	/// than from the current transform.
	/// </summary>
	private Vector3 MotionRecordPosition;
	private Vector3 MotionRecordRotation;
	private float MotionTimer;
	private int MotionKind;
	
	/// <summary>
	/// Counts characters revealed since the last talk sound.
	/// </summary>
	private int talkCallSE;
	private string TalkText;	//発言内容保存用
	private int TalkCount;		//会話の表示カウント
	private string NowViewText;	//表示用
	private float TalkTimer;	//間隔
	
	/// <summary>
	/// Start runs before the first Update, so Initialize in phase 0 can rely on these cached
	/// components.
	/// </summary>
	void Start () {
		OWNER = Owner.GetComponent<OwnerManager>();
		SLOT = SlotReel.GetComponent<SlotReelManager>();
		TAB = TabView.GetComponent<TabViewManager>();
		BGM = BackGroundMusic.GetComponent<SoundBackPlayer>();
		SE = SoundEffect.GetComponent<SoundEffectPlayer>();
		TALK = Talk.GetComponent<TalkManager>();
		DBCHARA = GameObject.FindGameObjectWithTag("DbChara").GetComponent<DatabaseCharacter>();
	}
	
	/// <summary>
	/// Run once by phase 0 on the first Update: zeroes the owner's money, shows the slot HUD and
	/// the talk window, and hides the talk window's character texture.
	/// </summary>
	void Initialize()
	{
		OWNER.setMoney(0);
		SLOT.HUDSlotButtonShow(true);
		SLOT.HUDSlotLvShow(true);
		Talk.SetActiveRecursively(true);
		TALK.CharacterTexture.SetActiveRecursively(false);
	}	
	
	/// <summary>
	/// Pans the camera linearly while Phase is below 25; at 14.5 s, ratio is 0.5, so X = 140 - 140
	/// = 0 and yaw = -15 + 15 = 0. Once CameraTimer reaches 29 s it stops writing, leaving the
	/// camera where the last frame put it. Y is kept from the current transform and Z is fixed.
	/// </summary>
	void updateCameraMove(){
		CameraTimer += Time.deltaTime;
		if(CameraTimer < CEMERA_MOVE_TIME){
			float ratio = CameraTimer / CEMERA_MOVE_TIME;
			float moveValuePos = MOVEVALUE_POS * ratio;
			float movePosX = START_POS - moveValuePos ;
			float movePosY = CameraPoly.camera.transform.position.y;
			float movePosZ = -499.0f;
			CameraPoly.camera.transform.position = new Vector3(movePosX,movePosY,movePosZ);
			
			float moveRotX = 6.18f;
			float moveRotY = START_ROT + MOVEVALUE_ROTY*ratio;
			float moveRotZ = 0.0f;
			CameraPoly.camera.transform.rotation = Quaternion.Euler( new Vector3(moveRotX,moveRotY,moveRotZ) );
		}
	}
	
	/// <summary>
	/// Sweeps yaw from 367.31 down to 357.7 degrees over one second and returns false until that
	/// time is up; at 0.5 s yaw is 357.7 + 4.805 = 362.505. On completion it zeroes CameraTimer,
	/// sets the end rotation exactly and returns true. It relies on phase 25 having zeroed
	/// CameraTimer, because updateCameraMove stops advancing it from phase 25 on.
	/// </summary>
	bool updateCameraMoveKururi(){
		CameraTimer += Time.deltaTime;
		if(CameraTimer < 1.0f){
			float ratio = CameraTimer / 1.0f;
			float moveRotX = 6.18f;
			float moveRotY = 357.7f + 9.61f*(1.0f-ratio);
			float moveRotZ = 0.0f;
			CameraPoly.camera.transform.rotation = Quaternion.Euler( new Vector3(moveRotX,moveRotY,moveRotZ) );
			return false;
		}else{
			CameraTimer = 0.0f;
			CameraPoly.camera.transform.rotation = Quaternion.Euler( new Vector3(6.18f	,357.7f,0.0f) );
			return true;
		}
	}
	
	/// <summary>
	/// Per frame: pan the camera before phase 25, step any running motion, run the current phase,
	/// check the skip button, then fade. Most phases do one action and increment Phase, so setup
	/// steps last one frame and wait steps hold until a timer, motion or button check passes.
	/// </summary>
	void Update () {
		if(Phase < 25){
			updateCameraMove();
		}
		updateMotion();
		switch(Phase){
			case 0:
				Initialize();
				Phase++;
			break;
			case 1:
				Phase = 3;
			break;
			case 2:
				Phase++;
			break;
			case 3:
				setTalkText("・・・つぎはこいつだ");
				// setMotion drops this request if another motion is still running, so the jump
				// happens only when the previous motion has finished.
				setMotion(Camereon,1);
				Phase++;
			break;
			case 4:
				updateTalk();
				// updateButton returns true only on a press after the whole line is shown; an
				// earlier press just completes the text.
				if(updateButton()){
					Phase++;
				}
			break;
			case 5:
				setTalkText("こりゃあオーストリアおんなの@ヒメさんじゃねえですか");
				setMotion(Excuter,1);
				Phase++;
			break;
			case 6:
				updateTalk();
				if(updateButton()){
					Phase = 11;
				}
			break;
			case 11:
				setTalkText("なんでまた・・・?");
				setMotion(Excuter,1);
				Phase++;
			break;
			case 12:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 13:
				setTalkText("あのちすじにはヒトをあやつる@マガンのようなものがあるからな");
				setMotion(Camereon,1);
				Phase++;
			break;
			case 14:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 15:
				setTalkText("いまこいつをテルールのメガネに@リヨウされるのはこまる");
				Phase++;
			break;
			case 16:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 17:
				setTalkText("みがわりをたててデクにんぎょう@にでもなってもらうさ");
				Phase++;
			break;
			case 18:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 19:
				setTalkText("・・・たいした　ゆうあい@ですな・・・");
				setMotion(Excuter,1);
				Phase++;
			break;
			case 20:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 21:
				setTalkText("こちらもいのちがけさ･･･@ねんのためだ");
				setMotion(Camereon,1);
				Phase++;
			break;
			case 22:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 23:
				setTalkText("・・・まぁ@あとはたのんだぞ");
				Phase++;
			break;
			case 24:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 25:
				// Zeroing CameraTimer here gives updateCameraMoveKururi in phase 28 a fresh
				// one-second sweep.
				CameraTimer = 0.0f;
				CameraPoly.camera.transform.position = new Vector3(-16.4f,69.7f,-430.1f);
				CameraPoly.camera.transform.rotation = Quaternion.Euler( new Vector3(6.18f	,9.61f,0.0f) );
				// Motion 2 and then motion 3: Camereon turns 180 degrees, then walks 100 units
				// along +X, and phase 27 hides it once the walk ends.
				setMotion(Camereon,2);
				Phase++;
			break;
			case 26:
				if(!MotionDoing){
					setMotion(Camereon,3);
					Phase++;
				}
			break;
			case 27:
				if(!MotionDoing){
					Camereon.SetActiveRecursively(false);
					Phase++;
				}
			break;
			case 28:
				if(updateCameraMoveKururi()){
					Phase++;
				}
			break;
			case 29:
				setTalkText("・・・さて");
				Phase++;
			break;
			case 30:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 31:
				// Excuter walks 80 units along +Z over 1.1 s; phase 32 waits for the walk to
				// finish.
				setMotion(Excuter,4);	
				Phase++;
			break;
			case 32:
				if(!MotionDoing){
					Phase++;
				}
			break;
			case 33:
				setTalkText("おれを　うらむなよ@じょうちゃん");
				Phase++;
			break;
			case 34:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 35:
				setTalkText("うらむのなら・・・");
				Phase++;
			break;
			case 36:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 37:
				BGM.PlaySound();
				Phase++;
				// Starts PhaseTimer at zero for the two-second tint in phase 38.
				PhaseTimer = 0.0f;
			break;
			case 38:
				PhaseTimer += Time.deltaTime;
				if(PhaseTimer > 2.0f){
					PhaseTimer = 0.0f;
					Phase++;
				}else{
					// The red and green emission channels fall linearly from 1 to 0.3 over two
					// seconds while blue stays 1; at 1 s both are 0.65.
					float tmp = (PhaseTimer/2.0f);
					float emisR = 1.0f - 0.7f*tmp;
					float emisG = 1.0f - 0.7f*tmp;
					float emisB = 1.0f;
					Color emisColor = new Color(emisR,emisG,emisB,1.0f);
					Farmer1.renderer.material.SetColor("_EmisColor",emisColor);
					Farmer2.renderer.material.SetColor("_EmisColor",emisColor);
				}
			break;
			case 39:
				Farmer1.renderer.material.mainTexture = DBCHARA.getTexStand("farmer1");
				SE.PlaySE("poyon");
				Phase++;
			break;
			case 40:
				PhaseTimer += Time.deltaTime;
				// A 0.6 s pause; later waits repeat this pattern, each zeroing PhaseTimer so the
				// next timed step starts from zero.
				if(PhaseTimer > 0.6f){
					PhaseTimer = 0.0f;
					Phase++;
				}
			break;
			case 41:
				setMotion(Excuter,2);
				Phase++;
			break;
			case 42:
				if(!MotionDoing){
					Phase++;
				}
			break;
			case 43:
				setTalkText("なっなんだ!?");
				Phase++;
			break;
			case 44:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 45:
				Farmer2.renderer.material.mainTexture = DBCHARA.getTexStand("farmer1");
				SE.PlaySE("poyon");
				Phase++;
			break;
			case 46:
				PhaseTimer += Time.deltaTime;
				if(PhaseTimer > 0.6f){
					PhaseTimer = 0.0f;
					Phase++;
				}
			break;
			case 47:
				setMotion(Excuter,2);
				Phase++;
			break;
			case 48:
				if(!MotionDoing){
					Phase++;
				}
			break;
			case 49:
				setTalkText("ひっ・・・ひいっ!!");
				Phase++;
			break;
			case 50:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 51:
				SE.PlaySE("slotrebar");
				Farmer1.transform.position = new Vector3(-75.64f,36.88f,-30.48f);
				Farmer1.transform.rotation = Quaternion.Euler( new Vector3(90.0f	,336.30f,0.0f) );
				Farmer2.transform.position = new Vector3(18.0f,36.88f,-47.28f);
				Phase++;
			break;
			case 52:
				setTalkText("は・・・はなせっ!!");
				Phase++;
			break;
			case 53:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 54:
				Farmer2.transform.position = new Vector3(0.0f,36.88f,-47.28f);
				Phase++;
			break;
			case 55:
				PhaseTimer += Time.deltaTime;
				if(PhaseTimer > 0.6f){
					PhaseTimer = 0.0f;
					Phase++;
				}
			break;
			case 56:
				SE.PlaySE("slotrebar");
				Farmer2.transform.position = new Vector3(-19.9f,42.74f,-26.26f);
				Farmer2.transform.rotation = Quaternion.Euler( new Vector3(90.0f,155.6f,0.0f) );
				Phase++;
			break;
			case 57:
				PhaseTimer += Time.deltaTime;
				if(PhaseTimer > 0.6f){
					PhaseTimer = 0.0f;
					Phase++;
				}
			break;
			case 58:
				Queen.renderer.material.mainTexture = QueenStandUtumuki;
				Phase++;
			break;
			case 59:
				PhaseTimer += Time.deltaTime;
				if(PhaseTimer > 0.6f){
					PhaseTimer = 0.0f;
					Phase++;
				}
			break;
			case 60:
				Queen.renderer.material.mainTexture = QueenStandRed;
				Phase++;
			break;
			case 61:
				PhaseTimer += Time.deltaTime;
				if(PhaseTimer > 0.6f){
					PhaseTimer = 0.0f;
					Phase++;
				}
			break;
			case 62:
				SE.PlaySE("slotrebar");
				Queen.transform.position = new Vector3(9.43f,33.20f,-41.10f);
				Sword.transform.position = new Vector3(-9.87f,16f+0.7f,-65.2f);
				Phase++;
			break;
			case 63:
				setTalkText("たすっ・・・@たすけっ・・・");
				Phase++;
			break;
			case 64:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 65:
				PhaseTimer += Time.deltaTime;
				if(PhaseTimer > 0.6f){
					PhaseTimer = 0.0f;
					Phase++;
				}
			break;
			case 66:
				Queen.renderer.material.mainTexture = QueenStandUtumuki;
				Phase++;
			break;
			case 67:
				// This wait checks before adding the frame time, so it ends on the frame after
				// PhaseTimer passes 2.6 s.
				if(PhaseTimer > 2.6f){
					PhaseTimer = 0.0f;
					Phase++;
				}else{
					PhaseTimer += Time.deltaTime;
				}
			break;
			case 68:
				Queen.renderer.material.mainTexture = QueenStandRed;
				Phase++;
			break;
			case 69:
				if(PhaseTimer > 0.3f){
					PhaseTimer = 0.0f;
					Phase++;
				}else{
					PhaseTimer += Time.deltaTime;
				}
			break;
			case 70:
				Kuromaku.SetActiveRecursively(true);
				// Sets Kuromaku to opaque dark grey (0.12) at once rather than through a timed
				// fade.
				Kuromaku.renderer.material.color = new Color(0.12f,0.12f,0.12f,1.0f);
				Phase++;
			break;
			case 71:
				if(PhaseTimer > 0.3f){
					PhaseTimer = 0.0f;
					Phase++;
				}else{
					PhaseTimer += Time.deltaTime;
				}
			break;
			case 72:
				setTalkText("ぎゃああああ!!!");
				Phase++;
			break;
			case 73:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 74:
				// Holds here until the 23-sound attack sequence ends, which takes about 9.3 s of
				// pauses plus frame slack.
				if(updateAttackSound()){
					Phase++;
				}
			break;
			case 75:
				if(PhaseTimer > 0.6f){
					PhaseTimer = 0.0f;
					Phase++;
				}else{
					PhaseTimer += Time.deltaTime;
				}
			break;
			case 76:
				// After the sounds: stop the music, hide Kuromaku again and swap in the
				// after-attack textures.
				BGM.StopSound();
				Kuromaku.SetActiveRecursively(false);
				Queen.renderer.material.mainTexture = QueenStandBlue;
				Sword.renderer.material.mainTexture = SwordBlood;
				Excuter.renderer.material.mainTexture = DBCHARA.getTexDeath("excuter");
				Phase++;
			break;
			case 77:
				if(PhaseTimer > 2.0f){
					PhaseTimer = 0.0f;
					Phase++;
				}else{
					PhaseTimer += Time.deltaTime;
				}
			break;
			case 78:
				Queen.renderer.material.mainTexture = QueenStandUtumuki;
				Phase++;
			break;
			case 79:
				setTalkText("ひっ・・・@ひっく・・・");
				Phase++;
			break;
			case 80:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 81:
				setTalkText("うっ・・・ううっ・・・@ひっく・・・");
				Phase++;
			break;
			case 82:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 83:
				setTalkText("おえっ@うえええええ・・・・");
				Phase++;
				Queen.renderer.material.mainTexture = QueenStandOrz;
				// Places the sword 20 units further along Z than phase 62 did.
				Sword.transform.position = new Vector3(-9.87f,16f+0.7f,-45.2f);
			break;
			case 84:
				updateTalk();
				if(updateButton()){
					Phase++;
				}
			break;
			case 85:
				// Raises the saved clear stage only when the stage just played is beyond it, and
				// writes the save only in that case, so replaying an earlier stage never lowers
				// progress.
				SaveDataShip SAVE = GameObject.FindGameObjectWithTag("SaveData").GetComponent<SaveDataShip>();
				int PlayStage = SAVE.getPlayStage();
				if(PlayStage > SAVE.getClearStage()){
					SAVE.setClearStage(PlayStage);
					SAVE.SaveDateWrite();
				}
				// Phase moves to 86, which has no case, so no step repeats while the scene
				// changes.
				Application.LoadLevel("StageSelect");
				Phase++;
			break;
		}
		// Checked after the switch, so after a skip the save and the scene load in case 85 run on
		// the next frame. Because 85 is at least 79, the rising-alpha fade also starts in the same
		// frame.
		updateButtonSkip();
		if(Phase >= 79){
			updateFeedOut();	
		}else{
			updateFeedIn();
		}
	}
	
	/// <summary>
	/// When TALK.updateButtonBySkip reports a press, jumping to 85 bypasses every remaining step,
	/// including the attack sounds and the texture swaps.
	/// </summary>
	void updateButtonSkip(){
		if(TALK.updateButtonBySkip()){
			Phase = 85;
		}
	} 
	
	/// <summary>
	/// Raises Kuromaku alpha from 0 to 1 over FeedOutTime on the shared PhaseTimer, then latches
	/// FeedOut so it never runs again; at 3.5 s alpha is 0.5. Until it finishes, it reactivates
	/// Kuromaku every frame, so the overlay stays active even if a phase has deactivated it.
	/// </summary>
	void updateFeedOut(){
		if(!FeedOut){
			PhaseTimer += Time.deltaTime;
			Kuromaku.SetActiveRecursively(true);
			if(PhaseTimer < FeedOutTime){
				float tmp = (PhaseTimer/FeedOutTime);
				float alpha = 1.0f * tmp;
				Kuromaku.renderer.material.color = new Color(0.12f,0.12f,0.12f,alpha);
			}else{
				Kuromaku.renderer.material.color = new Color(0.12f,0.12f,0.12f,1.0f);
				FeedOut = true;
			}
		}
	}
	
	/// <summary>
	/// Mirrors updateFeedOut with its own FeedInTimer: alpha falls from 1 to 0 over 7 s, then
	/// FeedIn latches true. It runs only while Phase is below 79.
	/// </summary>
	void updateFeedIn(){
		if(!FeedIn){
			FeedInTimer += Time.deltaTime;
			Kuromaku.SetActiveRecursively(true);
			if(FeedInTimer < FeedOutTime){
				float tmp = (FeedInTimer/FeedOutTime);
				float alpha = 1.0f - 1.0f * tmp;
				Kuromaku.renderer.material.color = new Color(0.12f,0.12f,0.12f,alpha);
			}else{
				Kuromaku.renderer.material.color = new Color(0.12f,0.12f,0.12f,0.0f);
				FeedIn = true;
			}
		}
	}
	
	/// <summary>
	/// Plays one sound for each AtkSoundCount value from 0 to 22, each followed by a pause that
	/// shortens from 0.8 s to 0.1 s. Calls alternate between playing a sound, which sets
	/// AtkSoundWait, and waiting on PhaseTimer. At count 23 the default branch zeroes PhaseTimer
	/// for phase 75 and returns true; every other call returns false.
	/// </summary>
	bool updateAttackSound(){
		if(!AtkSoundWait){
			switch(AtkSoundCount){
				default:
					PhaseTimer = 0.0f;
					return true;
				case 0:
					SE.PlaySE("attack");
					AtkSoundWaitTime = 0.8f;
				break;
				case 1:
					SE.PlaySE("miss");
					AtkSoundWaitTime = 0.8f;
				break;
				case 2:
					SE.PlaySE("miss");
					AtkSoundWaitTime = 0.8f;
				break;
				case 3:
					SE.PlaySE("miss");
					AtkSoundWaitTime = 0.8f;
				break;
				case 4:
					SE.PlaySE("attack");
					AtkSoundWaitTime = 0.7f;
				break;
				case 5:
					SE.PlaySE("miss");
					AtkSoundWaitTime = 0.7f;
				break;
				case 6:
					SE.PlaySE("attack");
					AtkSoundWaitTime = 0.6f;
				break;
				case 7:
					SE.PlaySE("attack");
					AtkSoundWaitTime = 0.6f;
				break;
				case 8:
					SE.PlaySE("critical");
					AtkSoundWaitTime = 0.6f;
				break;
				case 9:
					SE.PlaySE("critical");
					AtkSoundWaitTime = 0.6f;
				break;
				case 10:
					SE.PlaySE("critical");
					AtkSoundWaitTime = 0.5f;
				break;
				case 11:
					SE.PlaySE("critical");
					AtkSoundWaitTime = 0.4f;
				break;
				case 12:
					SE.PlaySE("critical");
					AtkSoundWaitTime = 0.3f;
				break;
				case 13:
					SE.PlaySE("critical");
					AtkSoundWaitTime = 0.2f;
				break;
				case 14:
					SE.PlaySE("critical");
					AtkSoundWaitTime = 0.1f;
				break;
				case 15:
					SE.PlaySE("critical");
					AtkSoundWaitTime = 0.1f;
				break;
				case 16:
					SE.PlaySE("critical");
					AtkSoundWaitTime = 0.1f;
				break;
				case 17:
					SE.PlaySE("critical");
					AtkSoundWaitTime = 0.1f;
				break;
				case 18:
					SE.PlaySE("critical");
					AtkSoundWaitTime = 0.1f;
				break;
				case 19:
					SE.PlaySE("critical");
					AtkSoundWaitTime = 0.1f;
				break;
				case 20:
					SE.PlaySE("critical");
					AtkSoundWaitTime = 0.1f;
				break;
				case 21:
					SE.PlaySE("critical");
					AtkSoundWaitTime = 0.1f;
				break;
				case 22:
					SE.PlaySE("critical");
					AtkSoundWaitTime = 0.1f;
				break;
			}
			AtkSoundWait = true;
			AtkSoundCount++;
		}else{
			// Waiting half: counts PhaseTimer up to the pause, then clears AtkSoundWait so the
			// next call plays the next sound.
			if(PhaseTimer > AtkSoundWaitTime){
				PhaseTimer = 0.0f;
				AtkSoundWait = false;
			}else{
				PhaseTimer += Time.deltaTime;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Starts a motion only when none is running; a call made during a motion is dropped, not
	/// queued. Kind 1 jumps, 2 turns 180 degrees, 3 walks along +X and 4 walks along +Z.
	/// </summary>
	void setMotion(GameObject getObject,int kind){
		if(!MotionDoing){
			MotionKind = kind;
			MotionTimer = 0.0f;
			MotionDoing = true;
			MotionObject = getObject;
			MotionRecordPosition = getObject.transform.position;
			MotionRecordRotation = getObject.transform.rotation.eulerAngles;
		}	
	}
	
	/// <summary>
	/// Only kinds 1 to 4 are dispatched; each handler clears MotionDoing when its time is up.
	/// </summary>
	void updateMotion(){
		if(MotionDoing){
			switch(MotionKind){
				case 1:
					updateMotionPyon();
				break;
				case 2:
					updateMotionKururi();
				break;
				case 3:
					updateMotionWalkRight();
				break;
				case 4:
					updateMotionWalkZ();
				break;
			}
		}
	}
	
	/// <summary>
	/// Moves the object 80 units along +Z from the recorded position over MotionWalkTime; at 0.55 s
	/// it is 40 units along. The position set on the last in-progress frame stays as the end
	/// position.
	/// </summary>
	void updateMotionWalkZ(){
		if(MotionDoing){
			MotionTimer += Time.deltaTime;
			if(MotionTimer < MotionWalkTime){
				float tmp = (MotionTimer/MotionWalkTime);
				float mo_x = MotionRecordPosition.x;
				float mo_y = MotionRecordPosition.y;
				float mo_z = MotionRecordPosition.z + (80.0f)*tmp;
				MotionObject.transform.position = new Vector3(mo_x,mo_y,mo_z);
			}else{
				MotionTimer = 0.0f;
				MotionDoing = false;
			}
		}
	}
	
	/// <summary>
	/// Same as updateMotionWalkZ, but the object moves 100 units along +X.
	/// </summary>
	void updateMotionWalkRight(){
		if(MotionDoing){
			MotionTimer += Time.deltaTime;
			if(MotionTimer < MotionWalkTime){
				float tmp = (MotionTimer/MotionWalkTime);
				float mo_x = MotionRecordPosition.x + (100.0f)*tmp;
				float mo_y = MotionRecordPosition.y;
				float mo_z = MotionRecordPosition.z;
				MotionObject.transform.position = new Vector3(mo_x,mo_y,mo_z);
			}else{
				MotionTimer = 0.0f;
				MotionDoing = false;
			}
		}
	}
	
	/// <summary>
	/// Adds up to 180 degrees of yaw to the recorded rotation over 0.2 s; at 0.1 s yaw is the
	/// recorded value plus 90.
	/// </summary>
	void updateMotionKururi(){
		if(MotionDoing){
			MotionTimer += Time.deltaTime;
			if(MotionTimer < MotionKururiTime){
				float tmp = (MotionTimer/MotionKururiTime);
				float mo_x = MotionRecordRotation.x;
				float mo_y = MotionRecordRotation.y + 180.0f * tmp;
				float mo_z = MotionRecordRotation.z;
				MotionObject.transform.rotation = Quaternion.Euler(new Vector3(mo_x,mo_y,mo_z));
			}else{
				MotionTimer = 0.0f;
				MotionDoing = false;
			}
		}
	}
	
	/// <summary>
	/// Jumps in two halves of MotionJumpTime: up by MotionJumpDistance, then back down from the
	/// peak. At 0.035 s the object is 4 units up, and at 0.105 s it is again 4 units up on the way
	/// down. The last branch snaps it back to the recorded position, so frame-time overshoot leaves
	/// no offset.
	/// </summary>
	void updateMotionPyon(){
		if(MotionDoing){
			MotionTimer += Time.deltaTime;
			if(MotionTimer < MotionJumpTime){
				float tmp = (MotionTimer/MotionJumpTime);
				float up = MotionJumpDistance * tmp;
				float mo_x = MotionRecordPosition.x;
				float mo_y = MotionRecordPosition.y;
				float mo_z = MotionRecordPosition.z;
				MotionObject.transform.position = new Vector3(mo_x,mo_y+up,mo_z);
			}else
			if(MotionTimer < MotionJumpTime*2.0f){
				float tmp = ((MotionTimer-MotionJumpTime)/MotionJumpTime);
				float up = MotionJumpDistance * tmp;
				float mo_x = MotionRecordPosition.x;
				float mo_y = MotionRecordPosition.y + MotionJumpDistance;
				float mo_z = MotionRecordPosition.z;
				MotionObject.transform.position = new Vector3(mo_x,mo_y-up,mo_z);
			}else{
				MotionTimer = 0.0f;
				MotionDoing = false;
				MotionObject.transform.position = MotionRecordPosition;
			}
		}
	}
	
	/// <summary>
	/// Resets the reveal state for a new line; updateTalk then shows the line one character at a
	/// time, and each @ becomes a line break.
	/// </summary>
	void setTalkText(string getText){
		TalkText = getText;
		TalkTimer = 0.0f;
		NowViewText = string.Empty;
		TalkCount = 0;
	}
	
	/// <summary>
	/// Reveals one character each time TalkTimer exceeds NEXT_TIME. A frame that reveals a
	/// character zeroes the timer without adding deltaTime, so each gap is at least 0.03 s plus one
	/// frame. Once TalkCount reaches the text length, no more characters are added.
	/// </summary>
	void updateTalk(){
		if(TalkTimer > NEXT_TIME){
			TalkTimer = 0.0f;
			if(TalkCount < TalkText.Length){
				// With a threshold of 1, the counter goes from 0 to 1 silently, then plays and
				// resets, so the sound fires on the 2nd, 4th, 6th character and so on.
				if(talkCallSE >= TALK_CALL_SE_NUM){
					talkCallSE = 0;
					SE.PlaySE("talk");
				}else{
					talkCallSE++;
				}
				bool isReturn = false;
				char c = TalkText[TalkCount];
				if(c == '@'){
					isReturn = true;
				}
				if(isReturn){
					NowViewText += "\n";
				}else{
					NowViewText += c.ToString();
				}
				TALK.setTalkText(NowViewText);
				TalkCount++;
			}
		}else{
			TalkTimer += Time.deltaTime;
		}
	}
		
	/// <summary>
	/// Handles the next button for the current line. A press while the text is still revealing
	/// builds the full text, with @ as newlines, and sets TalkCount to the end so updateTalk stops.
	/// A press after that clears the window, resets the talk state and returns true so the phase
	/// can advance.
	/// </summary>
	bool updateButton(){ 
		if(TALK.updateButtonByNext()){
			if(TalkCount < TalkText.Length){
				TalkCount = TalkText.Length;
				string tmpText = string.Empty;
				for(int i=0;i<TalkText.Length;i++){
					char c = TalkText[i];
					if(c == '@'){
						tmpText += "\n";
					}else{
						tmpText += c.ToString();
					}
				}
				TALK.setTalkText(tmpText);
			}else{
				talkCallSE = 0;
				TalkTimer = 0.0f;
				TalkCount = 0;
				NowViewText = string.Empty;
				TALK.setTalkText(NowViewText);
				return true;
			}
		}
		return false;
	} 	
}
