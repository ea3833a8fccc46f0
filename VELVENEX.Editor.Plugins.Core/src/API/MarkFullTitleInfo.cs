/*
 * Full title data of a document: act type, date, visibility, legislative bodies, numbers, title
 * and type text.
 */
using System;
using System.Collections.Generic;

namespace VELVENEX.Editor.Plugins.Core.API
{
    public class MarkFullTitleInfo
    {
        public string Type { get; set; }
        public DateTime Date { get; set; }
        public bool Visible { get; set; }

        public List<LegislativeBodyInfo> LegislativeBodies { get; set; }
        public List<MarkNumberInfo> Numbers { get; set; }

        public string Title { get; set; }

        public string TypeText { get; set; }
        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them at once.
        /// </summary>
        public MarkFullTitleInfo()
        {
            LegislativeBodies = new List<LegislativeBodyInfo>();
            Numbers = new List<MarkNumberInfo>();
        }
    }
}
