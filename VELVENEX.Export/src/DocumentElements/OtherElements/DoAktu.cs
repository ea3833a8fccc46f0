/*
 * Renders the "do-aktu" element, which is also registered under "nazwa". Execute does nothing when
 * there is no XML element. Otherwise, in comparative views, it first adds a marker run to the
 * current paragraph based on the parent's amendment state, and then renders the child nodes.
 */
using CommonShared.Attributes;
using CommonShared.Enumerations;
using Aspose.Words;
using System.Xml.Linq;
using Solmeren.ProjectsCommon.Sute;
using System;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
    [ElementName("do-aktu", TextAlignment.Left)]
    [ElementName("nazwa", TextAlignment.Left)]
    public sealed class DoAktu : DocumentElement
    {
        public DoAktu(XElement element, LegalActBuilder builder)
            : base("do-aktu", element, builder)
        {
        }

        public override DocumentElement Execute()
        {
            if (Element.IsNotNull())
            {
                // The marker is added before ExecuteNodes so that it comes before the element's
                // content in the same paragraph.
                addStartComparativeChar(Builder.CurrentParagraph);
                ExecuteNodes();
            }
            return this;
        }

        #region Methods

        private void addStartComparativeChar(Paragraph p)
        {
            string amendmentStatusChar = string.Empty;

            // Outside the Comparative and ComparativeSimple view types, no marker is ever added.
            if (Builder.ViewType == SuteViewType.Comparative || Builder.ViewType == SuteViewType.ComparativeSimple)
            {
                if (Parent.IsNotNull())
                {
                    // A historical parent gets "[" for Change or Delete and nothing for Add. A
                    // non-historical parent gets "<" only when it has an amendment footnote. Any
                    // other status leaves the marker empty.
                    if (Parent.IsHistorical)
                    {
                        switch (Parent.Status)
                        {
                            case AmendmentsUnits.AmendmentStatus.Add:
                                break;
                            case AmendmentsUnits.AmendmentStatus.Change:
                                amendmentStatusChar = "[";
                                break;
                            case AmendmentsUnits.AmendmentStatus.Delete:
                                amendmentStatusChar = "[";
                                break;
                        }
                    }
                    else if (Parent.HasAmendmentFootnote)
                    {
                        amendmentStatusChar = "<";
                    }
                }
                // An empty marker adds no run. A non-empty one becomes a new Run owned by
                // Builder.Document and is appended to the end of p.
                if (amendmentStatusChar.IsNotNullOrEmpty())
                {
                    p.Runs.Add(new Run(Builder.Document) { Text = amendmentStatusChar });
                }
            }
        }

        #endregion
    }
}
