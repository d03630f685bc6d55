/*
 * Covers the screen with a texture whose alpha rises and falls while carMove's carTohum flag is
 * set. The timer runs from 0 to 1 with alpha equal to it, then from 1 to 2 with alpha 2 minus it,
 * so 1.25 gives 0.75. Past 2 it stops and drawing ends, and clearing the flag resets both values.
 */
using UnityEngine;

public class carTohum : MonoBehaviour {
    public Texture2D blackScreen;
    public float fadeOutTime;
    private float fadeOutTimer;
	// Use this for initialization
	void Start () {
	   
	}
	
	// Update is called once per frame
	void Update () {
        if (carMove.self.carTohum)
        {
            if (fadeOutTimer >= 0 && fadeOutTimer < 1)
            {
                fadeOutTimer += Time.deltaTime;
                fadeOutTime = fadeOutTimer;
            }
            else if (fadeOutTimer >= 1 && fadeOutTimer < 2)
            {
                fadeOutTimer += Time.deltaTime;
                fadeOutTime = 2 - fadeOutTimer;
            }
            

        }
        else {
            fadeOutTime = 0;
            fadeOutTimer = 0;
             

        }

	}
	void OnGUI()
	{

        if (carMove.self.carTohum && fadeOutTimer < 2)
        {
            // Window id -1 is brought to the front so the texture covers other GUI, and the empty
            // GUIStyle gives it no frame.
            GUI.Window(-1, new Rect(0, 0, Screen.width, Screen.height), OnBlackScreen, " ", new GUIStyle());
            GUI.BringWindowToFront(-1);
        }
        

	}
	void OnBlackScreen(int index)
	{
        GUI.color = new Color(1,1,1, fadeOutTime);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackScreen);

	}


	}
