using UnityEngine;
using System.Collections;

/// <summary>
/// The mileage banner shown for a moment at each milestone.
/// </summary>
public class GamePlayingShowGUI : MonoBehaviour
{
	public UILabel MileageLabel;
	public float ShowTime = 2f;

	public IEnumerator ShowMileageMeters(int meters)
	{
		MileageLabel.text = meters + "M";
		MileageLabel.gameObject.SetActive(true);
		yield return new WaitForSeconds(ShowTime);
		MileageLabel.gameObject.SetActive(false);
	}
}
