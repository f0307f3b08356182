/*
 * Maybe and DontKnow share the value 2, so either name tests the same.
 */
namespace AlsaZo
{
    public enum TriAnswer : int
    {
        No = 0,
        Yes = 1,
        Maybe = 2,
        DontKnow = 2,
    }
}
