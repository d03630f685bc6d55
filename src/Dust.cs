using UnityEngine;

/// <summary>
/// Holds two dust object references.
/// </summary>
public class Dust : MonoBehaviour
{

    public GameObject dust1;
    public GameObject dust2;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

}
