// Stand-in for the UI plug-in's label widget: keeps its text so a run can read what is shown.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
