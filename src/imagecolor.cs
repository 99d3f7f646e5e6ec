using UnityEngine;

/// <summary>
/// Activates the "ImageColor" object every frame.
/// </summary>
public class imagecolor : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
        GameObject imagecolor = GameObject.Find("ImageColor");
        imagecolor.SetActive(true);

    }
}
