/*
 * Destroys its own object on the first frame its audio source is not playing.
 */
using UnityEngine;

public class SoundEffectBase : MonoBehaviour {
	void Update(){
		if (!this.gameObject.audio.isPlaying) {
			Destroy(this.gameObject);
		}
	}

}
