using UnityEngine;

/// <summary>
/// Shakes the camera for a moment, after the follow script has placed it.
/// </summary>
public class CameraShake : MonoBehaviour
{
	public float ShakeTime = 0.3f;
	public float ShakeAmount = 0.2f;

	private float m_ShakeTimeLeft;

	public void Shake()
	{
		m_ShakeTimeLeft = ShakeTime;
	}

	void LateUpdate()
	{
		if(m_ShakeTimeLeft > 0f)
		{
			m_ShakeTimeLeft -= Time.deltaTime;
			transform.position += new Vector3(Random.Range(-ShakeAmount, ShakeAmount), Random.Range(-ShakeAmount, ShakeAmount), 0f);
		}
	}
}
