namespace Dataset
{
    /// <summary>
    /// Represents methods which are used for searching criteria
    /// determination
    /// </summary>
    /// <typeparam name="T">Specifies an object type which we are searching for</typeparam>
    public interface IFilter<T>
    {
        /// <summary>
        /// Defines a test condition
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        bool Test(T obj);
    }
}
