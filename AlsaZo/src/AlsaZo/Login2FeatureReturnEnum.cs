/*
 * Int results in which ValueNotSet is -1, so a default value of 0 already reads as LoginOk.
 */
namespace AlsaZo
{
    public enum Login2FeatureReturnEnum : int
    {
        ValueNotSet = -1,
        LoginOk = 0,
        NoLoginAvailable = 1,
        LoginFailed = 2,
    }
}
