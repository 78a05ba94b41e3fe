/*
 * Shows a new-recipe marker a limited number of times. Each enable is counted in PlayerPrefs under
 * a key built from the recipe name, and the marker hides once the count passes the limit.
 */
using UnityEngine;

public class NewRecipe : MonoBehaviour
{
    public const string NewSeenPrefsKey = "NewSeenKey_";
    public const string DefaultName = "Default";

    [SerializeField]
    private GameObject _object;

    [SerializeField]
    private string _name = DefaultName;

    [Header("What is the limit of showing the new object?")]
    [SerializeField]
    private int _seenLimit = 2;

    /// <summary>
    /// Stored per name, so the count survives restarts and is shared by every instance with the
    /// same name.
    /// </summary>
    public int SeenAmount
    {
        get { return PlayerPrefs.GetInt(GetPrefsKey(), 0); }
        set { PlayerPrefs.SetInt(GetPrefsKey(), value); }
    }

    public bool IsEnabled { get { return SeenAmount <= _seenLimit; } }
    public string Name { get { return _name; } }

    private void Awake()
    {
        SetState(false);
    }

    private void OnEnable()
    {
        // The count goes up before the check. With limit 2, the marker shows on the first and
        // second enable and hides from the third on.
        SeenAmount++;

        if (IsEnabled)
        {
            SetState(true);
        }
        else
        {
            SetState(false);
        }
    }

    private void SetState(bool state)
    {
        if (_object != null)
        {
            _object.SetActive(state);
        }
    }

    private string GetPrefsKey()
    {
        // An empty name is replaced by the default, and the field itself is rewritten too.
        if (string.IsNullOrEmpty(_name))
        {
            _name = DefaultName;
        }

        return NewSeenPrefsKey + _name;
    }
}
