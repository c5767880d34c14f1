namespace ComponentSync.Core.DbLib
{
    /// <summary>
    /// Вид DBLib компонента
    /// </summary>
    public enum DbLibType
    {
        /// <summary>
        /// Вид DbLib компонента - MySql
        /// </summary>
        OdbcMySQL = 0,
        /// <summary>
        /// Вид DbLib компонента - PostgreSql
        /// </summary>
        OdbcPostgreSQL = 1,
        /// <summary>
        /// Вид DbLib компонента - Другой
        /// </summary>
        Another = 2
    }
}
