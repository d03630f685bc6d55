/*
 * Keeps a character's ragdoll frozen under its animation until an object named "car" enters its
 * trigger. Start makes every child Rigidbody kinematic with gravity off, and OnTriggerEnter undoes
 * that for all of them, stops the animation and pushes the pelvis.
 */
using UnityEngine;

public class RagdollControl : MonoBehaviour
{

    public GameObject pelvis;
    public Transform CFX2_BloodHeavy;
    public Transform CFX2_SparkHit_DirectionalRed;
    public Transform coin;
    private Transform _transform;

    private bool isFly;
    private float force_z = 150000;
    private bool active;
    private GameObject player;


    private bool firstEnter = true;
    // Use this for initialization
    void Start()
    {
        player = GameObject.FindWithTag("Player");
        _transform = transform;
        active = false;

        Rigidbody[] rigidbodys = gameObject.GetComponentsInChildren<Rigidbody>();

        foreach (Rigidbody rigidbody in rigidbodys)
        {
            rigidbody.useGravity = false;
            rigidbody.isKinematic = true;
        }

    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.name == "car")
        {
            Rigidbody[] rigidbodys = gameObject.GetComponentsInChildren<Rigidbody>();
            foreach (Rigidbody rigidbody in rigidbodys)
            {
                rigidbody.useGravity = true;
                rigidbody.isKinematic = false;
            }
            animation.Stop();
            // Integer Random.Range excludes its upper bound, so the sideways push lies in
            // -100000..99999, while the upward and forward pushes stay at 150000.
            int randomHit = Random.Range(-100000, 100000);

            pelvis.rigidbody.AddForce(new Vector3(randomHit, 150000, force_z));
        }
    }
}
