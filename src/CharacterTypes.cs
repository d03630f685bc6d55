using UnityEngine;

/// <summary>
/// Values 0 to 4 are explicit and fixed.
/// </summary>
public enum CharacterTypes {
    Boy = 0,             //男孩
    Girl = 1,			//小妹
    Cat = 2,			//小猫
    Robot = 3,			//机器人
    Uncle = 4		    //大叔
}
