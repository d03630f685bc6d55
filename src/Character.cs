/*
 * Two character values; Boy_01 starts at 1, so Boy_02 is 2.
 */
using UnityEngine;

public enum Character {
    Boy_01 = 1,
    Boy_02
}
