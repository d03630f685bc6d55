/*
 * Plays the same 2-second rise-and-fall screen fade as the car fade, but driven by GameManager's
 * jumpTos2. Once the timer passes 2, the next frame zeroes it and clears jumpTos2, so each raise
 * of the flag gives one fade.
 */
using UnityEngine;

public class white : MonoBehaviour {
    public Texture2D blackScreen;
    public float fadeOutTime;
    private float fadeOutTimer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if(GameManager.self.jumpTos2){
			
			if(fadeOutTimer>=0&&fadeOutTimer<1){
			fadeOutTimer+=Time.deltaTime;
			fadeOutTime=fadeOutTimer;
			}
		else if(fadeOutTimer>=1&&fadeOutTimer<2){
			fadeOutTimer+=Time.deltaTime;
			fadeOutTime=2-fadeOutTimer;
			}
		else{
			fadeOutTime=0;
			fadeOutTimer=0;
			GameManager.self.jumpTos2=false;
			}
			
			
			}else{
				fadeOutTime=0;
				fadeOutTimer=0;
				}
	
	}
	void OnGUI()
	{

	if(GameManager.self.jumpTos2&&fadeOutTimer<2)
	{
		 GUI.Window(-1, new Rect(0, 0, Screen.width, Screen.height), OnBlackScreen, " " , new GUIStyle());
      		 GUI.BringWindowToFront (-1);
		}
	

	}
	void OnBlackScreen(int index)
	{
	// A white tint with alpha fadeOutTime keeps the texture's colours and changes only its
	// opacity.
	GUI.color=new Color(1,1,1,fadeOutTime);
	GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackScreen);

	}


	}
