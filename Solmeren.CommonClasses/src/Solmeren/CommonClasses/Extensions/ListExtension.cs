/*
 * Joins a list of strings into one line, putting a space and then the separator after each item.
 */
using System.Collections.Generic;
using System.Text;

namespace Solmeren.CommonClasses.Extensions {
    public  static class ListExtension {
        /// <summary>
        /// For a, b and ',' the builder holds "a ,b ," and the two trims give "a ,b"; a null or
        /// empty list gives an empty string.
        /// </summary>
        public static string ListToString(this List<string> list,char separator) {
            if (list == null || list.Count == 0) {
                return string.Empty;
            }
            var sb = new StringBuilder();
            foreach (var item in list) {
                sb.AppendFormat("{0} {1}", item, separator);
            }
            var trimmedSeparators = sb.ToString().TrimEnd(separator);
            return trimmedSeparators.TrimEnd(' ');
        }
    }
}
