using UnityEngine;

public class AchievementsAlbum : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup canvas;

    /// <summary>
    /// Switch to show
    /// </summary>
    public void Show()
    {
        SetState(true);
    }

    /// <summary>
    /// Switch to hide
    /// </summary>
    public void Hide()
    {
        SetState(false);
    }

    /// <summary>
    /// Set the state of the album
    /// </summary>
    /// <param name="state"></param>
    private void SetState(bool state)
    {
        if(canvas == null)
        {
            return;
        }

        canvas.gameObject.SetActive(state);
        canvas.blocksRaycasts = state;
        canvas.interactable = state;
    }

    #region Test
    [ContextMenu("Show")]
    private void TestShow()
    {
        Show();
    }

    [ContextMenu("Hide")]
    private void TestHide()
    {
        Hide();
    }
    #endregion
}
