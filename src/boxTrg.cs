/*
 * On any trigger entry, sets the player's protected time to 5 and hides it for one second while
 * raising jumpTos2. Then it shows it again, pauses the game, enables sc and the second camera, and
 * disables the main camera.
 */
using UnityEngine;
using System.Collections;

public class boxTrg : MonoBehaviour {
    public GameObject it;
    // Use this for initialization
    void Start () {
	
	}

	void OnTriggerEnter(Collider other){
        CharacterControl.self.m_ProtectedTime = 5; 
		StartCoroutine(wait());
        
	}
	public IEnumerator wait(){
		it.SetActive(false);
		GameManager.self.jumpTos2=true;
		yield return new WaitForSeconds(1);
		it.SetActive(true);
		GameManager.self.IsPaused=true;
		GameManager.self.sc.SetActive(true);
		GameManager.self.otherCamera.gameObject.SetActive(true);
		GameManager.self.mainCamera.gameObject.SetActive(false);

	}
}
