// Stand-in for the UI plug-in's sprite widget: nothing of its own; whether it shows is its enabled flag.
using UnityEngine;

public class UISprite : MonoBehaviour
{
}
