/// <summary>
/// Starts at 1, because 0 is the reset value meaning no swirl.
/// </summary>
public enum SwirlTop
{
    Banana = 1,
    Chocolate = 2,
    Strawberry = 3
}
