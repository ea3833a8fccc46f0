/*
 * Holds the footnote attribute name and turns a BooleanValues member into its text through the
 * Enum GetDescription extension.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System;
using System.ComponentModel;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
    internal static class FootnoteReferenceAttribute
    {
        /// <summary>Nazwa przypisu</summary>
        public const string Name = "odsylacz";

        public static string GetValue(BooleanValues valueName)
        {
            return ((Enum)valueName).GetDescription();
        }
    }
}
