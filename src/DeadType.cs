using UnityEngine;

/// <summary>
/// Explicit values 0 to 4 keep each death cause stable.
/// </summary>
public enum DeadType
{
    DeapFall = 0,		//死亡坠落
    HitHall = 1,		//撞墙
    BarrierHit = 2,		//撞障碍物
    HitZombie = 3,		//咬到僵尸
    WaterFall = 4		//落水
}
