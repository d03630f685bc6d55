using UnityEngine;

//枚举
public enum AllowTurnDirection
{
	/// <summary>
	/// Starts at 1, so no member has the value zero.
	/// </summary>
	None = 1,		//无路可走
	Left,			//可以向左转
	Right,			//可以向右转
	Both		//可以左右转
}
