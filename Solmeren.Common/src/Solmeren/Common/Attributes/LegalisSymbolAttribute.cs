/*
 * An attribute that holds one symbol string, given at construction and read-only afterwards.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class LegalisSymbolAttribute : Attribute
    {
        public string Symbol { get; private set; }

        public LegalisSymbolAttribute(string symbol)
        {
            Symbol = symbol;
        }
    }
}
