/*
 * Mutable record of one placed item's local position, uniform scale and sprite. Item keeps one and
 * updates it after moves, and Storage collects them. IceCream and Milkshake rebuild objects from
 * them, applying Scale to both x and y.
 */
using UnityEngine;

public class ItemStorage
{
    public ItemStorage(Vector3 pos, float size , Sprite sprite)
    {
        _position = pos;
        _scale = size;
        _sprite = sprite;
    }
    private Vector3 _position;
    public Vector3 Position
    {
        get
        {
            return _position;
        }
        set
        {
            _position = value;
        }
    }

    private float _scale;
    public float Scale
    {
        get
        {
            return _scale;
        }
        set
        {
            _scale = value;
        }
    }

    private Sprite _sprite;
    public Sprite Image
    {
        get
        {
            return _sprite;
        }
        set
        {
            _sprite = value;
        }
    }
}
