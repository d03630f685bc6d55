/*
 * Shows box only if the player has passed 100 meters on the first frame after Start; otherwise box
 * stays hidden. hasChecked is set even when no player exists yet, so the test runs a single time.
 */
using UnityEngine;

public class createBox : MonoBehaviour
{
    CharacterControl play;
    public GameObject box;
    bool hasChecked = false;
    // Use this for initialization
    void Start()
    {
        box.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (hasChecked == false)
        {
            Debug.Log(RoadManager.roadcount);

            //生成障碍物
            if (GameManager.Instance.Player != null)
            {
                play = GameManager.Instance.Player.gameObject.GetComponent<CharacterControl>();
                if (play.CurrentMeters > 100)
                {
                    box.SetActive(true);
                }
            }
            hasChecked = true;
        }
    }
}
