/*
 * Debug OnGUI buttons: one loads the Name scene with an ad, the other runs a two-second fake load,
 * and Progress mirrors LoadingScreen.Progress on every GUI pass.
 */
using UnityEngine;

public class TestLoadingScreen : MonoBehaviour
{
    public string Name;
    public LoadingScreen LoadingScreen;
    public float Progress;

    private void OnGUI()
    {
        if(GUILayout.Button("Load Level"))
        {
            LoadingScreen.LoadSceneAndShowLoadingScreen(Name, true);
        }

        if (GUILayout.Button("Fake Loading"))
        {
            LoadingScreen.ShowFakeLoadingScreen(2);   
        }

        Progress = LoadingScreen.Progress;
    }
}
