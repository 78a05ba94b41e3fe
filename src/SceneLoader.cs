/*
 * ISceneLoader implementation over Unity's legacy Application level API, giving LoadingScreen
 * synchronous and async loads by name or build index, either replacing the current scene or adding
 * to it.
 */
using UnityEngine;

public class SceneLoader : ISceneLoader
{
    public string LoadedLevelName()
    {
        return Application.loadedLevelName;
    }

    public int LoadedLevelIndex()
    {
        return Application.loadedLevel;
    }

    public int LevelCount()
    {
        return Application.levelCount;
    }

    public void LoadScene(string name, LoadMode loadMode)
    {
        // The two separate checks mean any LoadMode other than Single or Additive loads nothing
        // here.
        if(loadMode == LoadMode.Single)
        {
            Application.LoadLevel(name);
        }

        if(loadMode == LoadMode.Additive)
        {
            Application.LoadLevelAdditive(name);
        }
    }

    public void LoadScene(int index, LoadMode loadMode)
    {
        if (loadMode == LoadMode.Single)
        {
            Application.LoadLevel(index);
        }

        if (loadMode == LoadMode.Additive)
        {
            Application.LoadLevelAdditive(index);
        }
    }

    public AsyncOperation LoadSceneAsync(string name, LoadMode loadMode)
    {
        // Unlike the synchronous overloads, any mode other than Single loads additively.
        return loadMode == LoadMode.Single
                    ? Application.LoadLevelAsync(name)
                    : Application.LoadLevelAdditiveAsync(name);
    }

    public AsyncOperation LoadSceneAsync(int index, LoadMode loadMode)
    {
        return loadMode == LoadMode.Single
                    ? Application.LoadLevelAsync(index)
                    : Application.LoadLevelAdditiveAsync(index);
    }
}
