/*
 * Drives interstitial ads at three points, each keyed by a string param: "play_game",
 * "back_to_menu" and "game_over". Start builds the ad control and subscribes to its events. Each
 * load method requests an ad and shows a loading object, and HandleAdLoaded sets the matching
 * ready flag and hides that object. Each show method displays the ad only when its flag is set,
 * then clears the flag, so one load gives one showing. When the back-to-menu ad errors or is
 * dismissed the "demo" scene loads; for game over a test popup shows and another ad is requested.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using SDK.Api;

public class GamePlay : MonoBehaviour {
	private InterstitialAdControl interAdControl;
	public GameObject loadingTH2;
	public GameObject loadingTH3;

	private bool isLoadedBackToMenu = false;
	private bool isLoadedGameOver = false;
	
	public void loadAndShowAdsTH1() {
      interAdControl.loadAndShowAds("play_game");
	}

	public void loadAdsTH2() {
		interAdControl.loadAds("back_to_menu");
		loadingTH2.SetActive(true);
	}
	public void showAdsTH2() {
		if(isLoadedBackToMenu) {
			interAdControl.showAds("back_to_menu");
			isLoadedBackToMenu = false;
		}
		else {
			Application.LoadLevel("demo");
		}
	}

	public void loadAdsTH3() {
		interAdControl.loadAds("game_over");
		loadingTH3.SetActive(true);
	}

	public void showAdsTH3() {
		if(isLoadedGameOver) {
			interAdControl.showAds("game_over");
			isLoadedGameOver = false;
		}
		else {
			interAdControl.showTest("Show popup Game Over");
			interAdControl.loadAds("game_over");
		}
	}

	void Start () {
      interAdControl = new InterstitialAdControl();
	  // Registers with the platform client before the handlers are attached; callbacks reach the
	  // handlers later through the control's events.
	  interAdControl.setAdListener();
	  interAdControl.AdLoaded += HandleAdLoaded;
      interAdControl.AdError += HandleAdError;
      interAdControl.AdDismissed += HandleAdDismissed;
	}

	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("demo");
	    }
	}



	/// <summary>
	/// Any other param, such as "play_game", only produces the test message.
	/// </summary>
	public void HandleAdLoaded(object sender, AdListenerEventAgr args) {
		if(args.param == "back_to_menu") {
           isLoadedBackToMenu = true;
		   loadingTH2.SetActive(false);
		}
		else if(args.param == "game_over") {
		   isLoadedGameOver = true;
		   loadingTH3.SetActive(false);
		}

		interAdControl.showTest("HandleAdLoaded event received with param = " + args.param);
    }
       
    public void HandleAdError(object sender, AdListenerEventAgr args) {
		if(args.param == "back_to_menu") {
		    Application.LoadLevel("demo");
		}
		else if(args.param == "game_over") {
            interAdControl.showTest("Show popup Game Over");
			interAdControl.loadAds("game_over");
		}

		interAdControl.showTest("HandleAdFailed event received with param = " + args.param);
    }

    public void HandleAdDismissed(object sender, AdListenerEventAgr args) {
        if(args.param == "back_to_menu") {
			Application.LoadLevel("demo");
		}
		else if(args.param == "game_over") {
            interAdControl.showTest("Show popup Game Over");
			interAdControl.loadAds("game_over");
		}

		interAdControl.showTest("HandleAdDismissed event received with param = " + args.param);
    }
      
}
