namespace Patch
{
    /// <summary>
    /// What a patch item asks for (the opt of a patch list entry, 0 to 3) and the state of its
    /// download (PROCESSING, ERROR).
    /// </summary>
    public enum E_PROCESS_COMPLETED
    {
        SAVE = 0,               // save the file as it is (.zip saved as .pp)
        UNPACK_SAVE = 1,        // unzip and save each entry
        ZIP_UNPACK_SAVE = 2,
        DELETE = 3,             // delete the files the archive names
        PROCESSING,
        ERROR,
    }
}
