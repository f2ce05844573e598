namespace Dataset
{
    /// <summary>
    /// Интерфейс для объекта, который может быть определён Id
    /// </summary>
    public interface B1Object
    {
        /// <summary>
        /// Row key. Records that reference this object store it, using 0 for none.
        /// </summary>
        int id { get; set; }
    }
}
