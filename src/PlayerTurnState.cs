using UnityEngine;

//枚举
public enum PlayerTurnState
{
    /// <summary>
    /// Starts at 1, so Left is 2 and Right is 3.
    /// </summary>
    None = 1,           //直行
    Left,           //左转
    Right          //右转
}
