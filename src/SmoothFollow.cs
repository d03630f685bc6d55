using UnityEngine;

/// <summary>
/// Keeps the camera behind and above its target, at the take-off height during a jump, turned by
/// rotateRight degrees; with no target it stays where it is.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 6f;
	public float height = 3f;
	[HideInInspector]
	public bool isJump;
	[HideInInspector]
	public float jumpBeforeY;
	[HideInInspector]
	public float rotateRight;

	void LateUpdate()
	{
		if(target == null)
		{
			return;
		}
		Quaternion view = target.rotation * Quaternion.Euler(0f, rotateRight, 0f);
		Vector3 position = target.position - view * Vector3.forward * distance;
		position.y = (isJump ? jumpBeforeY : target.position.y) + height;
		transform.position = position;
		transform.rotation = view;
	}
}
