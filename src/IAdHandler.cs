using System;

/// <summary>
/// An ad source that LoadingScreen finds on its own GameObject.
/// </summary>
public interface IAdHandler
{
    bool AdAvailable();

    /// <summary>
    /// onAdCompleted gets a status message when the ad ends or fails.
    /// </summary>
    void Show(Action<string> onAdCompleted);
}
