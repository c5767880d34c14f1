using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sdk.DxpAppServer.Extentions
{
    public static class CommonExtensions
    {
        /// <summary>The items in pieces of at most <paramref name="size"/>, in their order.</summary>
        public static IEnumerable<List<T>> Chunk<T>(IEnumerable<T> items, int size)
        {
            var list = items.ToList();
            for (var i = 0; i < list.Count; i += size)
                yield return list.GetRange(i, System.Math.Min(size, list.Count - i));
        }
    }
}
