using UnityEngine;

namespace AnimationOrTween 
{
/// <summary>
/// What will trigger the animation.
/// </summary>

public enum Trigger
{
	OnClick = 0,
	OnHover = 1,
	OnPress = 2,
	OnHoverTrue = 3,
	OnHoverFalse = 4,
	OnPressTrue = 5,
	OnPressFalse = 6,
	OnActivate = 7,
    OnActivateTrue = 8,
    OnActivateFalse = 9,

	/// <summary>
	/// Simulate a double-click when pressing down twice within the set delay time.
	/// </summary>

	OnDoubleClick = 10,

	/// <summary>
	/// Check to see if the object is selected.
	/// </summary>

	OnSelect = 11,
	/// <summary>
	/// The True and False variants follow their base trigger, as with hover and press.
	/// </summary>
	OnSelectTrue = 12,
	OnSelectFalse = 13,
}
}
