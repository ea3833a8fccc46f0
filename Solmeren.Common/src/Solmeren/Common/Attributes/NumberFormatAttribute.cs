/*
 * An attribute carrying settable strings and flags for a number format, with Has properties that
 * report which parts are set. Each string counts as set only when it is neither null nor empty.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class NumberFormatAttribute : Attribute
    {
        public string Prefix { get; set; }
        public string Postfix { get; set; }
        public string Value { get; set; }
        public string AmendmentName { get; set; }
        public string AmendmentShortName { get; set; }
        public bool IsPrefixDefault { get; set; }
        public bool IsRoman { get; set; }

        /// <summary>
        /// IsPrefixDefault makes HasPrefix true even when Prefix is null or empty.
        /// </summary>
        public bool HasPrefix { get { return IsPrefixDefault || !string.IsNullOrEmpty(Prefix); } }
        public bool HasPostfix { get { return !string.IsNullOrEmpty(Postfix); } }
        public bool HasValue { get { return !string.IsNullOrEmpty(Value); } }
        public bool HasAmendmentName { get { return !string.IsNullOrEmpty(AmendmentName); } }
        public bool HasAmendmentShortName { get { return !string.IsNullOrEmpty(AmendmentShortName); } }
    }
}
