/*
 * Enumerates eight obstacle kinds, numbered 0 through 7 by declaration order.
 */
using UnityEngine;

public enum BarrierNames
{

    Fence = 0,
    FireChicken,
    Furnace,
    Hammer,
    Magma,
    Pillars,
    Sickle,
    Spiked
}
