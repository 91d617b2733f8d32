/*
 * Applies the same "sound" preference in a scene with both a button image and a toggle image: 0
 * means on and anything else off. OnOffSound writes 123 or 0 while swapping both sprites and
 * pausing or playing the AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchSound : MonoBehaviour {


	public Sprite SoundOn;
	public Sprite SoundOff;
	public Sprite ToggleOn;
	public Sprite ToggleOff;
	public Image btnSound;

	public Image imgToggle;

	
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("sound") != 0) {
			btnSound.sprite = SoundOff;
			imgToggle.sprite = ToggleOff;
			GetComponent<AudioSource>().Pause();
		}
	}
	
	public void OnOffSound() {
		if(PlayerPrefs.GetInt("sound") == 0) {
			btnSound.sprite = SoundOff;
			imgToggle.sprite = ToggleOff;
			GetComponent<AudioSource>().Pause();
			PlayerPrefs.SetInt("sound",123);
		} else {
			btnSound.sprite = SoundOn;
			imgToggle.sprite = ToggleOn;
			GetComponent<AudioSource>().Play();
			PlayerPrefs.SetInt("sound",0);
		} 
		
	}
}
