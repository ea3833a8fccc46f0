/*
 * Holds one cell style: a bold flag plus horizontal and vertical justification. Two styles compare
 * equal when all three of these values match, and Empty supplies a baseline of not bold, no
 * horizontal justification and top vertical alignment.
 */
using System;
using Solmeren.Common.LegalActXml.Enumerations;

namespace VELVENEX.Project.Excel
{
    public struct HtmlStyleDefinition
    {
        #region [Public   Property]
        public bool IsBold { get; set; }

        public HorizontalJustificationValues HorizontalJustification { get; set; }

        public VerticalJustificationValues VerticalJustification { get; set; }

        public static HtmlStyleDefinition Empty
        {
            get
            {
                return new HtmlStyleDefinition()
                {
                    HorizontalJustification = HorizontalJustificationValues.None,
                    IsBold = false,
                    VerticalJustification = VerticalJustificationValues.Top,
                };
            }
        }
        #endregion

        #region [Public   Operation]
        /// <summary>
        /// Inside the struct, the typed private Equals overload is chosen, so the comparison runs
        /// without boxing.
        /// </summary>
        public static bool operator ==(HtmlStyleDefinition obj1, HtmlStyleDefinition obj2)
        {
            return obj1.Equals(obj2);
        }

        public static bool operator !=(HtmlStyleDefinition obj1, HtmlStyleDefinition obj2)
        {
            return !obj1.Equals(obj2);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // A null or any other type fails this check and gives false.
            if (!(obj is HtmlStyleDefinition))
            {
                return false;
            }
            // The cast selects the typed private overload, not this method, so it does not
            // recurse.
            return this.Equals((HtmlStyleDefinition)obj);
        }
        #endregion
        #region [Private  Operation]
        private bool Equals(HtmlStyleDefinition obj)
        {
            // A field added to the struct must also be compared here.
            return this.IsBold == obj.IsBold && this.HorizontalJustification == obj.HorizontalJustification && this.VerticalJustification == obj.VerticalJustification;
        }
        #endregion
    }
}
