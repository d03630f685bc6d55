using UnityEngine;
using System;

/// <summary>
/// A road piece: its trigger hands it to the runner on entry; its revive point and first two start
/// points give the revive place and the run direction.
/// </summary>
public class Road : MonoBehaviour
{
	public AllowTurnDirection CanTurnDirection = AllowTurnDirection.None;
	public Transform RelivePointTransform;
	public Transform[] StartRoadPoints;

	void Awake()
	{
		RoadManager.roadcount++;
	}

	void OnTriggerEnter(Collider other)
	{
		CharacterControl player = other.GetComponent<CharacterControl>();
		if(player != null)
		{
			player.RoadEnter(this);
		}
	}

	/// <summary>
	/// Destroys what stands on the road: its children other than its points.
	/// </summary>
	public void DestroyObjects()
	{
		foreach(Transform child in transform)
		{
			if(child != RelivePointTransform && Array.IndexOf(StartRoadPoints, child) < 0)
			{
				Destroy(child.gameObject);
			}
		}
	}
}
