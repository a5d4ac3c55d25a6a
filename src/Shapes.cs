/// <summary>
/// Pizza shapes; the scenes find each shape's object by the lower-cased name.
/// </summary>
public enum Shapes
{
    Circle,
    Square,
    Heart
}
