/*
 * Shows or hides every cube at once, or blinks them by flipping each cube's active state every
 * BlinkInterval seconds. SetCubesEnable also stops any blinking.
 */
using UnityEngine;

/// <summary>
/// Shows, hides or blinks the cubes that flicker around the runner.
/// </summary>
public class FlickerManager : MonoBehaviour
{
	public GameObject[] Cubes;
	public float BlinkInterval = 0.3f;

	private bool m_IsBlink;
	private float m_BlinkTime;

	public void SetCubesEnable(bool isEnable)
	{
		m_IsBlink = false;
		foreach(GameObject cube in Cubes)
		{
			cube.SetActive(isEnable);
		}
	}

	public void SetCubesBlink(bool isBlink)
	{
		m_IsBlink = isBlink;
		// Zero makes the first flip happen on the next Update.
		m_BlinkTime = 0f;
	}

	void Update()
	{
		if(m_IsBlink == true)
		{
			m_BlinkTime -= Time.deltaTime;
			if(m_BlinkTime <= 0f)
			{
				m_BlinkTime = BlinkInterval;
				foreach(GameObject cube in Cubes)
				{
					cube.SetActive(!cube.activeSelf);
				}
			}
		}
	}
}
