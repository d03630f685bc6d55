using UnityEngine;

namespace AnimationOrTween 
{
/// <summary>
/// Animation direction.
/// </summary>

public enum Direction
{
	/// <summary>
	/// The sign of the value gives the playback direction; zero means toggle.
	/// </summary>
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}
}
