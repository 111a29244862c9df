namespace Obsanor
{
    /// <summary>
    /// The kind of a queued STError.
    /// </summary>
    public enum E_ERROR_TYPE
    {
        ERROR,
        RETRY,
        TIME_OUT,
        RETRYFAILED,
    }
}
