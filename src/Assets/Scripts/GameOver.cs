/*
 * Holds the first live GameOver to wake as Instance; ShowGameOver turns its panel on.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	public GameObject panel;

	static GameOver _gameOver;
	public static GameOver Instance {get { return _gameOver; }}

	void Awake() {
		  if(_gameOver == null)
			  _gameOver = this;
	}

	public void ShowGameOver() {
		panel.SetActive(true);
	}
}
