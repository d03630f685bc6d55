using UnityEngine;

namespace AnimationOrTween 
{
/// <summary>
/// What to do with the game object when the animation finishes.
/// </summary>

public enum DisableCondition
{
	/// <summary>
	/// The sign matches Direction: minus one is reverse, one is forward.
	/// </summary>
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}
}
