/*
 * Read-only metadata of a legal act: type, authors, date, number, status, title and signed or
 * frozen flags.
 */
using System;
using System.Collections.Generic;

namespace VELVENEX.Editor.Plugins.Core.API
{
    public interface ILegalActMetadata
    {
        string Type { get; }

        string TypeText { get; }

        IEnumerable<ILegalActAuthor> Authors { get; }

        DateTime Date { get; }

        string Number { get; }

        string Status { get; }

        string Title { get; }

        bool IsSigned { get; }
        bool IsFrozen { get; }

        /// <summary>
        /// ToString is redeclared so it appears on the interface itself.
        /// </summary>
        string ToString();
    }

    /// <summary>
    /// Does not extend ILegalActMetadata, so an implementer must add it separately.
    /// </summary>
    public interface ILegalActMetadataEx
    {
        string TypeGenetive { get; }
    }
}
