/*
 * Mount points for long and short guns plus the character's Animation, used when placing preview
 * weapons.
 */
using UnityEngine;

public class WeaponParents : MonoBehaviour {
    public Transform LongGunParent;
    public Transform ShortGunParent;
    public Animation PlayerAni;
    // Use this for initialization
    void Start()
    {

    }

}
