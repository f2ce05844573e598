namespace Dataset
{
    /// <summary>
    /// Параметры подключения к базе данных
    /// </summary>
    public interface IConnectionString
    {
        /// <summary>
        /// Timeout is given per call, so one settings object serves any timeout.
        /// </summary>
        string BuildConnectionString(int timeout);
        string GetDBName();
        string GetPassword();
        void SetPassword(string new_pwd);
    }
}
