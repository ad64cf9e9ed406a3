//看广告的用途
public enum AndroidToolEnum
{
    None,
    Light,
    /// <summary>
    /// CountDown passes PlusTime when an ad should add round time.
    /// </summary>
    PlusTime
}
