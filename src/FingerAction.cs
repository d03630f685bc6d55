using UnityEngine;

/// <summary>
/// Turns a press that moves mainly up or down far enough before its release into a swipe event.
/// </summary>
public class FingerAction : MonoBehaviour
{
	public delegate void FingerActionHandler();
	public event FingerActionHandler FingerMoveUp;
	public event FingerActionHandler FingerMoveDown;
	public float MinSwipeDistance = 50f;

	private Vector3 m_PressPosition;
	private bool m_IsPressed;

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			m_PressPosition = Input.mousePosition;
			m_IsPressed = true;
		}
		else if(Input.GetMouseButtonUp(0) && m_IsPressed)
		{
			m_IsPressed = false;
			Vector3 move = Input.mousePosition - m_PressPosition;
			if(Mathf.Abs(move.y) > Mathf.Abs(move.x) && Mathf.Abs(move.y) >= MinSwipeDistance)
			{
				if(move.y > 0f && FingerMoveUp != null)
				{
					FingerMoveUp();
				}
				else if(move.y < 0f && FingerMoveDown != null)
				{
					FingerMoveDown();
				}
			}
		}
	}
}
