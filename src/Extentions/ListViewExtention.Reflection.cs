using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace sweet.stock.viewer.Extentions {

    public static partial class ListViewExtention {

        /// <summary>
        /// The type's public instance properties in declared order, only those named in
        /// propertyNames when it is given.
        /// </summary>
        private static PropertyInfo[] GetProperties(Type type, ICollection<string> propertyNames) {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => propertyNames == null || propertyNames.Contains(p.Name))
                .ToArray();
        }
    }
}
