/*
 * Groups the game-over panel with its score and high-score labels.
 */
using UnityEngine;

[System.Serializable]
public class GameOverScreen {
	public UILabel TextScore;
	public UILabel TextHScore;
	public GameObject screen;
}
