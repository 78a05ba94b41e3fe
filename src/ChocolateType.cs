/// <summary>
/// A chocolate choice; None is 0, the value an unset field holds.
/// </summary>
public enum ChocolateType
{
    None,
    Dark,
    Milk,
    White
}
