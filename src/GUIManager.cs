using UnityEngine;

/// <summary>
/// The in-game HUD's score and gold labels.
/// </summary>
public class GUIManager : MonoBehaviour
{
	public UILabel ScoreLabel;
	public UILabel GoldLabel;

	public void ShowGameScore(int score)
	{
		ScoreLabel.text = score.ToString();
	}

	public void ShowGameGold(int gold)
	{
		GoldLabel.text = gold.ToString();
	}
}
