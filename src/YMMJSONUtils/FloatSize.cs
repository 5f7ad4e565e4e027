/*
 * Two-member enum. Double is declared first, so it is value 0 and the default.
 */
namespace YMMJSONUtils
{
    public enum FloatSize
    {
        Double,
        Single
    }
}
