/*
 * Drives a CharacterController car forward at speed each frame, steers it from the horizontal axis
 * and the accelerometer, and moves it down while it is in the air. Each 8-second countdown starts
 * wait, which after one second restores the start pose with speed 35, switches back to the main
 * camera, unpauses and hides sc.
 */
using UnityEngine;
using System.Collections;



public class carMove : MonoBehaviour {
	public static CharacterController ctrol;
	public float speed;
	public float lastTime;
    public bool carTohum;
	public float downSpeed = -20;
	public static float nSpeed=140f;
    private float startTime;
	public static carMove self;
	// Use this for initialization
    Vector3 startPosition;
    Quaternion startRotation;
	void Start () {
        carTohum = false;
        startPosition = this.transform.position;
        startRotation = this.transform.rotation;
		self = this;
		lastTime=8;
        speed = 34;
		ctrol = this.gameObject.GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
        // Keyboard steering moves 90 units per second per axis unit, and tilt moves 240 units per
        // second per unit of acceleration x.
        ctrol.Move(Vector3.forward * speed * Time.deltaTime);      //前进   
        ctrol.Move(Vector3.right * Input.GetAxis("Horizontal")*90f*Time.deltaTime);//左右移动
        ctrol.Move(Vector3.right * (Input.acceleration.x) *240f*Time.deltaTime);
		if(lastTime>0){
			if (!ctrol.isGrounded) {
				ctrol.Move (Vector3.up * downSpeed * Time.deltaTime);
			}
			lastTime-=Time.deltaTime;
		}else{
			// The counter is reset before the coroutine starts, so wait starts once per 8-second
			// cycle.
			lastTime=8;
			StartCoroutine(wait());
		}
	}
	public void rest(){
		this.transform.position = startPosition;
		this.transform.rotation = startRotation;
		GameManager.self.jumpTos2=false;
		speed=35;
	}
	public IEnumerator wait(){
		GameManager.self.jumpTos2=true;
		yield return new WaitForSeconds(1);
		carMove.self.rest();
		GameManager.self.mainCamera.gameObject.SetActive(true);
		GameManager.self.mainCamera.depth=1;
		GameManager.self.otherCamera.gameObject.SetActive(false);
		GameManager.self.IsPaused=false;
		GameManager.self.sc.SetActive(false);
       CharacterControl.self. m_ProtectedTime=5;
		lastTime=8;
	}
}
