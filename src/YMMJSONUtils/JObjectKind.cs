/*
 * Six JSON value kinds. Object is first, so default(JObjectKind) is Object.
 */
namespace YMMJSONUtils
{
    public enum JObjectKind
    {
        Object,
        Array,
        String,
        Number,
        Boolean,
        Null
    }
}
