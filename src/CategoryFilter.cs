/*
 * Drives a yes/no pair of toggles for one CategoryStat and reports the choice through OnChanged.
 * Listeners are added in OnEnable and removed in OnDisable. Only a toggle turning on reacts: it
 * sets both toggles to match, then raises OnChanged with the category and the new state. Init sets
 * the toggles without raising the event, and the label shows the category's Id, refreshed on Awake
 * and on inspector edits.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CategoryFilter : MonoBehaviour
{
    [SerializeField]
    private CategoryStat category;
    [SerializeField]
    private Text label;
    [SerializeField]
    private UnityEngine.UI.Toggle _yesToggle;
    [SerializeField]
    private UnityEngine.UI.Toggle _noToggle;

    public event Action<CategoryStat, bool> OnChanged;

    public bool IsCategory(CategoryStat category)
    {
        // A filter with no category assigned matches nothing, not even a null argument.
        return this.category != null ? this.category.Equals(category) : false;
    }

    public void Init(bool isEnabled)
    {
        SwitchState(isEnabled);
    }
    #region Unity Calls
    void Awake()
    {
        SetLabel();
    }

    void OnValidate()
    {
        SetLabel();
    }

    private void SetLabel()
    {
        if(category == null || label == null)
        {
            return;
        }

        label.text = category.Id;
    }

    void OnEnable()
    {
        if(_yesToggle != null)
        {
            _yesToggle.onValueChanged.AddListener(OnYesValueChanged);
        }

        if(_noToggle != null)
        {
            _noToggle.onValueChanged.AddListener(OnNoValueChanged);
        }
    }

    void OnDisable()
    {
        if(_yesToggle != null)
        {
            _yesToggle.onValueChanged.RemoveListener(OnYesValueChanged);
        }

        if(_noToggle != null)
        {
            _noToggle.onValueChanged.RemoveListener(OnNoValueChanged);
        }
    }
    #endregion

    #region On Click Events
    private void OnYesValueChanged(bool isOn)
    {
        // The off transition has to be ignored. SwitchState turns the opposite toggle off, which
        // calls that toggle's listener with false. If that call did anything, the two handlers
        // would keep switching each other.
        if(isOn)
        {
            // it's on - means it's enabled!
            SwitchState(true);
            Changed(true);
        }
    }

    private void OnNoValueChanged(bool isOn)
    {
        // it's on - means it's disabled!
        if(isOn)
        {
            SwitchState(false);
            Changed(false);
        }
    }

    private void SwitchState(bool isEnabled)
    {
        if(isEnabled)
        {
            // Both toggles must be assigned here, because unlike OnEnable this method does not
            // check them for null.
            _yesToggle.isOn = true;
            _noToggle.isOn = false;
        }
        else
        {
            _noToggle.isOn = true;
            _yesToggle.isOn = false;
        }
    }
    #endregion

    #region Event Functions
    private void Changed(bool isEnabled)
    {
        if(OnChanged != null)
        {
            OnChanged(category, isEnabled);
        }
    }
    #endregion
}
