/*
 * Five monster states with explicit values 0 through 4.
 */
using UnityEngine;

public enum MonsterState {
    Run = 0,
    Eat = 1,
    Wait = 2,
    Dead = 3,
    Attack = 4
}
