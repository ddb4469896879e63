/*
 * String equality comparer for dictionary keys that ignores case unless told otherwise. Equals and
 * GetHashCode both choose the same ordinal rule, so strings that compare equal in either mode also
 * hash alike.
 */
using System;
using System.Collections.Generic;

namespace GeneralLib
{
    /// <summary>
    /// 用于Dictionary键值是字符串的字符串比较器
    /// </summary>
    public class ExtendedStringComparer : IEqualityComparer<string>
    {
        private bool caseSensitive;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ExtendedStringComparer()
        {
            caseSensitive = false;
        }

        /// <summary>
        /// 指定是否区分大小写的构造函数
        /// </summary>
        public ExtendedStringComparer(bool caseSensitive)
        {
            this.caseSensitive = caseSensitive;
        }

        public bool Equals(string x, string y)
        {
            // Ordinal comparison uses raw character values, so with case ignored "Key" and "KEY"
            // match, but culture-specific equivalences do not.
            return string.Equals(x, y, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(string obj)
        {
            return (caseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase).GetHashCode(obj);
        }
    }
}
