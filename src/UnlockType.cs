/// <summary>
/// Kind of item waiting to be unlocked by a rewarded video.
/// </summary>
public enum UnlockType
{
    topping,
    cheese,
    seasoning
}
