#region Using directives


#endregion

namespace ComponentSync.Core
{
    /// <summary>
    /// Список выпускаемых продуктов.
    /// </summary>
    public static class Products
    {
        /// <summary>
        /// Продукт CSV синхронизации.
        /// </summary>
        public const string ComponentSync = @"Melnotro Designer - ComponentSync Plugin";
        /// <summary>
        /// Продукт синхронизации CustomPartSync.
        /// </summary>
        public const string PartSync = @"Melnotro Designer - CustomPartSync Plugin";
    }
}
