using UnityEngine;

namespace AnimationOrTween 
{
/// <summary>
/// What to do with the target when the animation begins.
/// </summary>

public enum EnableCondition
{
	/// <summary>
	/// Zero, the default, leaves the target as it is.
	/// </summary>
	DoNothing = 0,
	EnableThenPlay = 1,
}
}
