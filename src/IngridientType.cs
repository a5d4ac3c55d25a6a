/// <summary>
/// Kind of ingredient: put in as it is, cut first, or ground with the mill.
/// </summary>
public enum IngridientType
{
    normal,
    forCutting,
    saltOrPepper
}
