/*
 * Flies a coin toward the object named "car" at 15 units per second until it is within 50 units.
 * Then it drifts up and sideways at 8 units per second per axis unit, and it is destroyed 5
 * seconds after Start either way.
 */
using UnityEngine;

public class coinFly : MonoBehaviour
{

    private GameObject player;
    private bool isToPlayer;
    // Use this for initialization
    void Start()
    {

        Destroy(gameObject, 5);
        isToPlayer = true;
        player = GameObject.Find("car");
        transform.LookAt(player.transform);
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(transform.position, player.transform.position) > 50
         && isToPlayer == true)
        {
            transform.LookAt(player.transform);
            transform.Translate(Vector3.forward * 15 * Time.deltaTime);
        }

        if (isToPlayer == false)
        {
            transform.Translate(new Vector3(-1, 1.3f, 0) * 8 * Time.deltaTime);
        }
        // Once the coin is within 50 units it never homes again, even if the car pulls away.
        if (Vector3.Distance(transform.position, player.transform.position) <= 50)
        {
            isToPlayer = false;
        }


    }

}
