/// <summary>
/// How the pizza is baked: not at all, on low heat (小火) or on high heat (猛火).
/// </summary>
public enum BakedOption
{
    不烤,
    小火,
    猛火
}
