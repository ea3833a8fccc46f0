using System;
using System.Collections.Generic;

using DevExpress.Utils;
using DevExpress.XtraRichEdit;
using VELVENEX.Editor.Core.DocumentModel;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;
using DevExpress.Office.Utils;
using Solmeren.Common.Extensions;

namespace VELVENEX.Editor.Core.DocumentModel.DocumentElements
{
    /// <summary>
    /// Stanowi prototyp elementu dokumentu.
    /// </summary>
    public abstract class DocumentElement
    {
        /// <summary>
        /// Pobiera rodzaj elementu dokumentu.
        /// </summary>
        public abstract DocumentElementType ElementType { get; }

        /// <summary>
        /// Pobiera tabele dzielącą tekst na fragmenty opisujące znakami.
        /// </summary>
        public abstract PieceTable PieceTable { get; }

        /// <summary>
        /// Pobiera granice elementu dokumentu.
        /// </summary>
        public abstract DocumentRange Range { get; }

        /// <summary>
        /// Zwraca tekst elementu regulaminowego.
        /// </summary>
        public abstract string Text { get; }

        /// <summary>
        /// Pobiera dokument elementu.
        /// </summary>
        public ModelDocument Document { get; private set; }

        /// <summary>
        /// Set by GetRuns from the first non-null run read and never changed afterwards, so it
        /// reflects the first call only.
        /// </summary>
        public CharacterProperties FirstRunCharacterProperties { get; private set; }

        
        public  virtual string NumberingListText { get; protected set; }
        /// <summary>
        /// Tworzy instancję klasy.
        /// </summary>
        /// <param name="parentDocument">Dokument elementu.</param>
        protected DocumentElement(ModelDocument parentDocument)
        {
            this.Document = parentDocument;
        }

        /// <summary>
        /// Zwraca tekst jednej linii.
        /// </summary>
        /// <returns>Tekst jednej linii.</returns>
        public virtual string GetSingleLineText()
        {
            return string.Empty;
        }

        /// <summary>
        /// Zwraca sformatowany tekst.
        /// </summary>
        public virtual string GetText()
        {
            return string.Empty;
        }

        /// <summary>
        /// Zwraca sformatowany tekst.
        /// </summary>
        /// <param name="length">Ilośc znaków</param>
        public virtual string GetText(int length)
        {
            return string.Empty;
        }

        /// <summary>
        /// Zwraca kolekcje fragmentów tekstu.
        /// </summary>
        /// <param name="startIndex">Indeks początkowy.</param>
        /// <param name="endIndex">Indeks końcowy.</param>
        /// <returns>Kolekcja fragmentów tekstu.</returns>
        public IList<TextRunBase> GetRuns(RunIndex startIndex, RunIndex endIndex)
        {
            // Converts the run indexes to plain integers for the overload below; both bounds are
            // inclusive.
            int start = ((IConvertToInt<RunIndex>)startIndex).ToInt();
            int end = ((IConvertToInt<RunIndex>)endIndex).ToInt();
            return GetRuns(start, end);
        }

        /// <summary>
        /// Zwraca kolekcje fragmentów tekstu.
        /// </summary>
        /// <param name="start">Indeks początkowy.</param>
        /// <param name="end">Indeks końcowy.</param>
        /// <returns>Kolekcja fragmentów tekstu.</returns>
        public IList<TextRunBase> GetRuns(int start, int end)
        {
            List<TextRunBase> runs = new List<TextRunBase>();
            // Elements without a piece table return an empty list rather than null.
            if (this.PieceTable != null)
            {
                // Both ends are included, so start 2 and end 4 read three runs.
                for (int i = start; i <= end; i++)
                {
                    TextRunBase run = PieceTable.Runs[new RunIndex(i)];
                    if (run != null)
                    {
                        if (FirstRunCharacterProperties == null)
                        {
                            this.FirstRunCharacterProperties = run.CharacterProperties;
                        }
                        runs.Add(run);
                    }
                }
            }

            return runs;
        }

        /// <summary>
        /// Zwraca kolekcje fragmentów tekstu konkretnego wiersza.
        /// </summary>
        /// <returns>Kolekcja fragmentów tekstu.</returns>
        public abstract IList<TextRunBase> GetRuns();

        /// <summary>
        /// The get run text.
        /// </summary>
        /// <param name="run">Fragment łańcucha text.</param>
        /// <returns>Wartość tekstu.</returns>
        public string GetRunText(TextRunBase run)
        {
            try
            {
                // Any failure, including a null run or piece table, gives an empty string instead
                // of an exception.
                return run.GetPlainText(this.PieceTable.TextBuffer);
            }
            catch 
            {

            }
            return string.Empty;
        }
    }
}
