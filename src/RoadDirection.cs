using UnityEngine;

//枚举
public enum RoadDirection
{
	Forward = 0,	//直行
	Left = 1,		//左转
	Right = 2,		//右转
	LeftAndRight = 3,	//左右都可以
	/// <summary>
	/// None is 4, not the default zero; Forward is zero.
	/// </summary>
	None = 4			//不存在
}
