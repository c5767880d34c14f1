namespace ComponentSync.Core
{
    /// <summary>
    /// Список системных параметров.
    /// </summary>
    public static class SystemParameters
    {
        /// <summary>
        /// Имя ID системного параметра
        /// </summary>
        public const string IdParameter = "ID";
        /// <summary>
        /// Значение автоматического источника параметров ID
        /// </summary>
        public const string IdAutoValue = "<Auto>";
        /// <summary>
        /// Имя системного параметра компонента HRID
        /// </summary>
        public const string ComponentHrid = "HRID";
    }
}
