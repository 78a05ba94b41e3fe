/// <summary>
/// A mold choice; None is 0, the value an unset field holds.
/// </summary>
public enum MoldType
{
    None,
    Flower,
    Heart,
    Round
}
