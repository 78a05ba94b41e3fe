using UnityEngine;

/// <summary>
/// Loads the Home scene as soon as this scene starts.
/// </summary>
public class AutoLoad : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        Application.LoadLevel("Home");	
	}
}
