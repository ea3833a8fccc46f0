using System;
using CommonShared.Extensions;
using VELVENEX.Legalis.Model;

namespace VELVENEX.Legalis
{
    /// <summary>
    /// What the legal basis search dialog returns: the chosen act and the units of it the user named
    /// (e.g. "art. 18 ust. 2 pkt 15").
    /// </summary>
    public class LegalBasisFindDialogFormResult
    {
        public Product Product { get; set; }

        public string ArticleString { get; set; }

        /// <summary>
        /// The legal basis as written after "Na podstawie": units, act and its publication,
        /// e.g. "art. 18 ust. 2 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (Dz. U. z 2023 r. poz. 40)".
        /// </summary>
        public string GetOriginalString()
        {
            var act = Product as LegalisProduct;
            string text = ArticleString;
            if (act != null)
            {
                text += " " + act.LegalActType.GetGenitiveName() + " " + act.DocumentDate.GetDateName("z dnia") + " " + act.Title;
            }
            text += " (" + (act != null ? act.Creator + " " : string.Empty) + "z " + Product.PublishNumberYear + " r.";
            if (!string.IsNullOrEmpty(Product.PublishNumberNumber) && Product.PublishNumberYear.ToInt() < 2012)
            {
                text += " Nr " + Product.PublishNumberNumber + ",";
            }
            text += " poz. " + Product.PublishNumberPosition;
            if (act != null && act.References.Count > 0)
            {
                text += " z późn. zm.";
            }
            return text.Trim() + ")";
        }
    }

    /// <summary>
    /// Raised when the legal basis of a document has been recognised.
    /// </summary>
    public delegate void LegalBasisFinderCompleted(object sender, Solmeren.Zipx.Package.Properties.RelationsElements.SolmerenLegalBasis legalBasis);
}
