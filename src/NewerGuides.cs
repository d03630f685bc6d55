using UnityEngine;

/// <summary>
/// The values here run 0 to 2.
/// </summary>
public enum NewerGuides {
    Guide_Wave = 0,			//引导滑铲
    Guide_Jump = 1,			//引导跳跃
    Guide_Down = 2			//引导挥手
}
