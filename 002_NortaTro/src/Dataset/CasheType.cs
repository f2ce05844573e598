/*
 * Enumerates the caching modes a table can report, each pinned to an explicit integer value.
 */
namespace Dataset
{
    /// <summary>
    /// Способ кэширования таблицы
    /// </summary>
    public enum CasheType : int
    {
        NowCash = 0,
        MemCash = 1,
        FullMemCash = 2,
        SectionMemCash = 3,
        DiskCash = 5,
        SectionDiskCash = 7,
    }
}
