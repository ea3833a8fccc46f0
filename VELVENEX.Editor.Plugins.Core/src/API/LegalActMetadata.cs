/*
 * Holds a legal act's metadata and fills it from a container file on disk. LoadData first resets
 * the properties to empty defaults, then, if the file exists, opens it through the controller's
 * invoker and reads its mark, copying flags, status, type, date, title and legislative bodies from
 * it. Enum values are turned into text by helper methods called by name, and a text is kept only
 * when the call returns non-null. ToString builds a one-line description from the loaded values.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace VELVENEX.Editor.Plugins.Core.API
{
    /// <summary>
    /// Implementacja interfejsu ILegalActMetadata pozwalająca na wczytywanie meta danych z kontenera aktu
    /// </summary>
    class LegalActMetadata : ILegalActMetadata, ILegalActMetadataEx
    {
        public string Type { get;set; }

        public string TypeText { get; set; }

        /// <summary>
        /// Assigned only by SetAuthors or LoadData, so it stays null until one of them runs.
        /// </summary>
        public IEnumerable<ILegalActAuthor> Authors { get; private set; }

        public DateTime Date { get; set; }

        public string Number { get; set ; }

        public string Status { get; set; }

        public string Title { get; set; }

        public bool IsSigned { get; set; }

        public bool IsFrozen { get; set; }

        public string TypeGenetive { get; set; }

        /// <summary>
        /// Metoda, która pozwala na ustawienie autorów aktu
        /// </summary>
        /// <param name="authors">Autorzy</param>
        /// <returns>Bieżąca instancja</returns>
        internal ILegalActMetadata SetAuthors(params ILegalActAuthor[] authors)
        {
            // A null or empty array leaves Authors unchanged, so calling with no arguments never
            // clears an existing list.
            if (authors != null && authors.Length > 0)
            {
                // The elements are copied into a new list, so later changes to the caller's array
                // do not reach Authors.
                var temp = new List<ILegalActAuthor>();
                temp.AddRange(authors);
                Authors = temp;
            }

            return this;
        }

        /// <summary>
        /// Metoda, która wczytuje zdefiniowane w kontenerze zip meta-dane aktu
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <param name="filePath">Ścieżka do pliku</param>
        /// <returns>Bieżąca instancja</returns>
        public ILegalActMetadata LoadData(Controller controller, string filePath)
        {
            // Authors is assigned from this list only when the mark has a full title; otherwise it
            // keeps its previous value.
            var authors = new List<ILegalActAuthor>();
            // The reset means a missing file or an absent mark yields defaults rather than values
            // from an earlier load, with DateTime.MinValue standing for no date.
            Type = string.Empty;
            TypeText = string.Empty;
            TypeGenetive = string.Empty;
            Date = DateTime.MinValue;
            Number = string.Empty;
            Status = string.Empty;
            Title = string.Empty;
            IsSigned = false;
            IsFrozen = false;

            if (File.Exists(filePath))
            {
                // The mark is dynamic, so its members are resolved at runtime.
                var mark = GetMark(controller, filePath);
                if (mark != null)
                {
                    IsSigned = mark.IsSigned;
                    IsFrozen = mark.IsFrozen;

                    if (mark.Status != null)
                    {
                        // A null result leaves Status as the empty string set above.
                        var statusRaw = controller.Invoker.InvokeMethod("Solmeren.Common", "EnumExtensions", true, "GetDescription", mark.Status);
                        if (statusRaw != null)
                            Status = statusRaw.ToString();
                    }
                    var fullTitle = mark.FullTitle;
                    if (fullTitle != null)
                    {
                        // Type keeps the enum name, while TypeText and TypeGenetive hold texts
                        // from the description and category helpers.
                        Type = fullTitle.Type.ToString();
                        var typeTextRaw = controller.Invoker.InvokeMethod("Solmeren.Common", "EnumExtensions", true, "GetDescription", fullTitle.Type);
                        if (typeTextRaw != null)
                            TypeText = typeTextRaw.ToString();
                        var typeGenetiveRaw = controller.Invoker.InvokeMethod("Solmeren.Common", "EnumExtensions", true, "GetCategory", fullTitle.Type);
                        if (typeGenetiveRaw != null)
                            TypeGenetive = typeGenetiveRaw.ToString();
                        Date = fullTitle.Date;
                        Title = fullTitle.Title;
                        // Only the first legislative body is marked as default: for bodies A and
                        // B, A gets IsDefault true and B gets false.
                        bool first = true;
                        foreach (var item in fullTitle.LegislativeBodies)
                        {
                            authors.Add(new LegalActAuthor { IsDefault = first, NameGenetive = item.Genetive, NameNominative = item.Nominative });
                            first = false;
                        }

                        Authors = authors;
                    }
                }
            }
            return this;
        }

        /// <summary>
        /// Konwersja do string - metoda używana do celów deweloperskich
        /// </summary>
        /// <returns>Opis</returns>
        public override string ToString()
        {
            string output = string.Empty;
            // With nothing loaded, Date prints as the short date of DateTime.MinValue.
            output += Type + " " + Number + " " + Date.ToShortDateString() + " " + Title + " Status: " + Status;
            // Signed takes precedence: an act that is both signed and frozen shows only
            // "(Podpisany)".
            if (IsSigned)
                output += " (Podpisany)";
            else if (IsFrozen)
                output += " (Zablokowany)";
            output += " Autor: ";
            // Authors is null until set, in which case no author is listed.
            if (Authors != null)
                foreach (var author in Authors)
                    output += author.NameNominative + " ";
            return output;
        }

        private dynamic GetMark(Controller controller, string filePath)
        {
            // When the container cannot be opened, null is returned and LoadData keeps its
            // defaults.
            var zipx = controller.Invoker.InvokeMethod("Solmeren.Zipx", "ZipxController", true, "Open", filePath);
            if (zipx != null)
                return controller.Invoker.InvokeMethod(zipx, "GetMark");

            return null;
        }
    }
}
