/*
 * Starts the SDK only on the first Start of a run, since the static counter survives scene
 * reloads; Escape quits, and the button handler loads the "game" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using SDK.Api;

public class DemoScript : MonoBehaviour {
    private static int countPlay;

    private static SDKControl sdkControl = null;

	// Use this for initialization
	void Start () {
	
		if(countPlay == 0) {
            sdkControl = new SDKControl();
            sdkControl.startSDK("YOUR_DEMO_APP_ID");
             countPlay++;
		}
	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetKeyDown(KeyCode.Escape)) {
		Application.Quit();
		}
	}
	public void gamePlayOnclick() {
	Application.LoadLevel("game");
	}
}
