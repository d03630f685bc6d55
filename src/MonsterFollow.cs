using UnityEngine;
using System;

/// <summary>
/// The monster runs currentDistance behind its target, at JumpY's height while IsJump. Its
/// distance moves toward a new one at FollowSpeed, then the callback is called.
/// </summary>
public class MonsterFollow : MonoBehaviour
{
	public Transform target;
	//追赶玩家时的距离
	public float distance = 2f;
	public float currentDistance = 3.5f;
	public float FollowSpeed = 2f;
	[HideInInspector]
	public bool IsJump;
	[HideInInspector]
	public float JumpY;
	[HideInInspector]
	public bool IsFollow;

	private float m_ToDistance;
	private Action m_FollowEnd;

	public void SetMonsterState(MonsterState state)
	{
		animation.Play(state.ToString());
	}

	public void SetFollowDistance(float fromDistance, float toDistance, Action followEnd)
	{
		currentDistance = fromDistance;
		m_ToDistance = toDistance;
		m_FollowEnd = followEnd;
		IsFollow = true;
	}

	void Update()
	{
		if(IsFollow == true)
		{
			currentDistance = Mathf.MoveTowards(currentDistance, m_ToDistance, FollowSpeed * Time.deltaTime);
			if(currentDistance == m_ToDistance)
			{
				IsFollow = false;
				m_FollowEnd();
			}
		}
	}

	void LateUpdate()
	{
		if(target == null)
		{
			return;
		}
		Vector3 position = target.position - target.forward * currentDistance;
		if(IsJump == true)
		{
			position.y = JumpY;
		}
		transform.position = position;
		transform.rotation = target.rotation;
	}
}
