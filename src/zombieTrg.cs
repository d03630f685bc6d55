/*
 * Turns an animated figure into a ragdoll when an object named "car" enters its trigger, adding 5
 * coins, spawning spark and coin prefabs and flinging the pelvis. The restore coroutine re-freezes
 * the bodies and replays the animation 0.8 seconds later.
 */
using UnityEngine;
using System.Collections;

public class zombieTrg : MonoBehaviour
{
	public GameObject pelvis;
	public AudioClip hitss;
	private AudioSource hit;
	public Transform CFX2_SparkHit_DirectionalRed;
	public Transform coin;

	private Vector3 startPosition;
	private Quaternion startRotation;
	private Transform _transform;
	private float force_z=20000;

	void Start ()
	{
		hit=gameObject.AddComponent<AudioSource>();
		// Spawn pose cached here so restore() can put it back after every hit.
		startPosition=transform.position;
		startRotation=transform.rotation;
		_transform=transform;

		// Kinematic, gravity-free bodies let the animation drive the limbs until a hit.
		Rigidbody[] rs=gameObject.GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody r in rs)
		{
			r.useGravity=false;
			r.isKinematic=true;
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "car")
		{
			hit.clip=hitss;
			hit.Play();
			hit.volume=40;



			CharacterControl.self.CurrentCoins+=5;

			Instantiate(CFX2_SparkHit_DirectionalRed,_transform.position+new Vector3(0,3,0),Quaternion.Euler(0,180,0));
			Instantiate(coin,new Vector3(transform.position.x,transform.position.y+2,transform.position.z+6),coin.transform.rotation);



			Rigidbody[] rs=gameObject.GetComponentsInChildren<Rigidbody>();
			foreach(Rigidbody r in rs)
			{
				r.useGravity=true;
				r.isKinematic=false;
			}
			animation.Stop();

			// Integer Random.Range excludes its max, so sideways force spans -10000 to 9999, with
			// 15000 up and 20000 forward.
			int v=Random.Range(-10000,10000);
			pelvis.rigidbody.AddForce(new Vector3(v,15000,force_z));
			
			// Each hit starts its own restore, so repeated hits each reset the pose later.
			StartCoroutine(restore());
		}
	}


	IEnumerator restore()
	{
		yield return new WaitForSeconds(0.8f);

		Rigidbody[] rs=gameObject.GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody r in rs)
		{
			r.useGravity=false;
			r.isKinematic=true;
		}


		transform.position=startPosition;
		transform.rotation=startRotation;

		animation.Play();
	}
}
