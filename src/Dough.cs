/*
 * Grows the dough's x and y scale by a fixed step on each Flatten call, and completes the
 * objective once x passes the target.
 */
using UnityEngine;

public class Dough : BaseObjective
{
    public Vector2 _finalScale;
    private Vector2 _scale;
    public float _strength = 0.05f;

    void Start()
    {
        _scale = transform.localScale;
    }

    public void Flatten()
    {
        if (base.IsComplete)
        {
            return;
        }

        _scale.x += _strength;
        _scale.y += _strength;
        transform.localScale = new Vector3(_scale.x, _scale.y, transform.localScale.z);

        // Only x is compared: from 1 with step 0.05 and target 1.22, the fifth call reaches 1.25
        // and completes.
        if (_scale.x > _finalScale.x)
        {
            Complete();
        }
    }
}
