// Stand-in for the UI plug-in's slider widget: keeps its value so a run can read what is shown.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}
