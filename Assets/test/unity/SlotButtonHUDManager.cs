/*
 * Shows or hides the roll and stop buttons and forwards their ButtonRequester results. When the
 * roll request is true it plays ReverAnimeTexture forward and back on the roll button. Timer only
 * grows on frames that don't step, so each frame change lands on the frame after Timer exceeds
 * NextAnimeTime.
 */
using UnityEngine;

public class SlotButtonHUDManager : MonoBehaviour {

	public GameObject ButtonRoll;
	public GameObject ButtonStop;
	public Texture[] ReverAnimeTexture;


	private int SelectButton;
	
	private bool IsAnime = false;
	private int AnimeCount;
	public float NextAnimeTime = 0.05f;
	private float Timer;
	
	private bool AnimeTurn = false;


	void Update () {
		if(IsAnime){
			if(Timer > NextAnimeTime){
				Timer = 0.0f;
				if(!AnimeTurn){
					AnimeCount++;
					// At the end the count turns back to the second-to-last frame so the last one
					// isn't shown twice; with 4 textures the sequence is 1,2,3,2,1,0, then 0 again
					// as it stops.
					if(AnimeCount >= ReverAnimeTexture.Length){
						AnimeTurn = true;
						AnimeCount = ReverAnimeTexture.Length-2;
						}
					}else{
						AnimeCount--;
						if(AnimeCount < 0){
							AnimeCount = 0;
							IsAnime = false;
							AnimeTurn = false;
							}
						}
				ButtonRoll.guiTexture.texture = ReverAnimeTexture[AnimeCount];
				}else{
					Timer += Time.deltaTime;
					}
			}
		}
		
	public void ShowView(){
		ButtonRoll.SetActiveRecursively(true);
		ButtonStop.SetActiveRecursively(true);
		}

	public void HideView(){
		ButtonRoll.SetActiveRecursively(false);
		ButtonStop.SetActiveRecursively(false);
		}

	public bool updateRollButton(){
		
		bool ReplyButton = ButtonRoll.GetComponent<ButtonRequester>().updateRequest();
		if(ReplyButton)
			if(!IsAnime){
				AnimeCount = 0;
				IsAnime = true;
				AnimeTurn = false;
				}
		return ReplyButton;
		}

	public bool updateStopButton(){
		// A hidden stop button is not polled and never reports a request.
		if(ButtonStop.active){
			return ButtonStop.GetComponent<ButtonRequester>().updateRequest();	
			}else{ return false;}
		}
}
