/*
 * Loads a scene by name, for use from UI events.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour 
{
  public void Load(string sceneName)
  {
    Application.LoadLevel(sceneName);
  }
}
