namespace Interfaces.Repository
{
    using System.Collections.Generic;

    /// <summary>
    /// Key-based cache that holds objects for a set lifetime.
    /// </summary>
    public interface ICacheManager
    {
        /// <summary>
        /// Закэшированные данные
        /// </summary>
        Dictionary<string, CacheObject> Cache { get; set; }

        /// <summary>
        /// Получение данных с преобразованием типа, если в кэше уже есть данные верного типа с этим ключем то
        /// берутся закэшированные данные иначе получаются новые
        /// </summary>
        TCache GetCache<TCache>(string key, System.Func<TCache> getValue, int lifeTime = 12 * 60) where TCache : class;

        /// <summary>
        /// Получение типизированного значения данных. Если данные не закэшированы, то берется значение по умолчанию.
        /// </summary>
        TCache GetCacheValue<TCache>(string key, System.Func<TCache> getValue, int lifeTime = 12 * 60) where TCache : struct;

        /// <summary>
        /// The default lifetime is 12 * 60 = 720 units. getValue is called only on a miss or after
        /// the entry has expired.
        /// </summary>
        TCache? GetCacheNullableValue<TCache>(string key, System.Func<TCache?> getValue, int lifeTime = 12 * 60) where TCache : struct;

        /// <summary>
        /// Сброс кэша
        /// </summary>
        void ClearCache();
    }
}
