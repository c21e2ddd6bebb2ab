using System.Collections.Generic;
using System.Linq;

namespace sweet.stock.utility.Extentions {

    public static class EnumerableExtention {

        /// <summary>
        /// True when the sequence is not null and has an item.
        /// </summary>
        public static bool IsNotEmpty<T>(this IEnumerable<T> source) {
            return source != null && source.Any();
        }
    }
}

namespace sweet.stock.utility.Extentions.LinqExtentions {

    public static class LinqExtention {

        public static bool IsNotEmpty<T>(this IEnumerable<T> source) {
            return EnumerableExtention.IsNotEmpty(source);
        }
    }
}
