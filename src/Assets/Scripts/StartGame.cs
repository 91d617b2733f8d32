/*
 * Menu screen. On the first Start of a run it initialises Unity Ads when supported and starts the
 * SDK, guarded by a static counter. The "sound" PlayerPrefs key holds 0 for on and any other value
 * for off. Start applies a stored off state, and OnOffSound flips the state, updating the sprite,
 * the animation and the music. Other handlers load the gameplay scene or open store pages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using SDK.Api;
public class StartGame : MonoBehaviour {

	public Image imgSound;

	public Sprite SoundOn;
	public Sprite SoundOff;
    public string package;
    private static int countPlay;

	private static SDKControl sdkControl = null;

	// Use this for initialization
	void Start () {
	
		if(countPlay == 0) {
            sdkControl = new SDKControl();
            if(Advertisement.isSupported) {
                     Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
            }
            sdkControl.startSDK("YOUR_APP_ID");
            countPlay++;
		}
		// GetInt returns 0 for an unset key, so the first launch starts with sound on.
		if(PlayerPrefs.GetInt("sound") != 0) {
			imgSound.sprite = SoundOff;
			imgSound.gameObject.GetComponent<Animator>().Play("null");
			GetComponent<AudioSource>().Pause();
		}
	}
	
	public void VaoGame() {
	    Application.LoadLevel("gameplay");
	}

	public void OnOffSound() {
		if(PlayerPrefs.GetInt("sound") == 0) {
			imgSound.sprite = SoundOff;
			imgSound.gameObject.GetComponent<Animator>().Play("null");
			GetComponent<AudioSource>().Pause();
			PlayerPrefs.SetInt("sound",123);
		} else {
			imgSound.sprite = SoundOn;
			imgSound.gameObject.GetComponent<Animator>().Play("idleSound");
			GetComponent<AudioSource>().Play();
			PlayerPrefs.SetInt("sound",0);
		} 
		
	}
	public void RateGame() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + package);
	}

	public void MoreGame() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.othergame");
	}

}
