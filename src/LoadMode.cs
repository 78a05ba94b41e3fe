/// <summary>
/// The mode given to each ISceneLoader.LoadSceneAsync call; Single is 0, the default.
/// </summary>
public enum LoadMode
{
    Single,
    Additive
}
