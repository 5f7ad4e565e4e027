/// <summary>
/// TRASH_NONE is 0 and the default; TRASH_ONE is 1 and TRASH_LOOP is 2.
/// </summary>
public enum enum_TrashType
    {
        TRASH_NONE      = 0,
        TRASH_ONE       = 1,
        TRASH_LOOP      = 2

    }
