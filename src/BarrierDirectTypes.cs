using UnityEngine;

/// <summary>
/// Explicit values; code may store or compare these as numbers.
/// </summary>
public enum BarrierDirectTypes {
	Jump = 0,		//跳跃
    Glide = 1,      //滑铲
    Wave = 2,       //挥手
    TurnLeft = 3,       //向左转
    TurnRight = 4         //向右转
}
