using UnityEngine;

/// <summary>
/// Loads scenes by name or build index; LoadingScreen loads through it.
/// </summary>
public interface ISceneLoader
{
    AsyncOperation LoadSceneAsync(string name, LoadMode loadMode);
    AsyncOperation LoadSceneAsync(int index, LoadMode loadMode);
}
