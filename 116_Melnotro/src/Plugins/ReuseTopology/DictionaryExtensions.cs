/*
 * Adds a dictionary lookup that returns the value type's default (null for references, zero for
 * numbers) instead of throwing when the key is absent.
 */
namespace Melnotro.Plugins.ReuseTopology;

/// <summary>
/// 字典安全读取扩展
/// 解决C# 字典默认行为存在隐患：即当key存在时能正常读取，key不存在时直接抛出异常，无法灵活省略异常写法。
/// </summary>
internal static class DictionaryExtensions
{
    /// <summary>
    /// 安全获取字典值 key不存在返回null
    /// </summary>
    public static TValue? GetSafe<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
    {
        if (dictionary.TryGetValue(key, out TValue? value))
        {
            return value;
        }
        return default;
    }
}
