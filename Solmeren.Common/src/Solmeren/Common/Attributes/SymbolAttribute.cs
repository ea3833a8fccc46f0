/*
 * Attribute attaching a symbol string to any code element; AllowMultiple lets one target carry
 * several symbols, each a separate instance.
 */
using System;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class SymbolAttribute : Attribute
    {
        public string Symbol { get; private set; }

        public SymbolAttribute(string symbol)
        {
            Symbol = symbol;
        }
    }
}
