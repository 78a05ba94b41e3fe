/// <summary>
/// Starts at 1, because 0 is the reset value meaning no top.
/// </summary>
public enum ChocolateTop
{
    Dark = 1,
    White = 2
}
