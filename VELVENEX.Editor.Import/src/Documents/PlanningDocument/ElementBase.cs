/*
 * Defines the shared base for planning document attachments: a name taken from the XML element, an
 * optional description, import flags, a back-reference to the owning document, and a factory that
 * picks the concrete attachment class from the element name. The name drives the factory, the
 * display title, the landscape flag and the subclasses' own rendering branches. Creation and
 * loading are separate steps, so a caller creates an instance, calls LoadXML to set Name, and only
 * then reads name-based properties.
 */
using System;
using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument
{
    public abstract class ElementBase
    {
        public abstract void LoadXML(XElement element);
    }

    public abstract class AttachmentBase : ElementBase
    {
        private PlanningDocument planningDocument;
        
        public string Name { get; set; }

        /// <summary>
        /// Name must be set, normally by LoadXML, before this is read. For "wpf" and
        /// "prognozadlugu" the instance is cast to its concrete class, which CreateInstance
        /// provides for those names.
        /// </summary>
        public string DisplayName
        {
            get
            {
                switch (Name.ToLower())
                {
                    case "dochody":
                        return "Dochód";

                    case "wydatki":
                        return "Wydatki";

                    case "przychody":
                        return "Przychody";

                    case "rozchody":
                        return "Rozchody";

                    case "planfinansowydochodownazadaniazlecone":
                        return "Plan finansowy dochodów na zadania zlecone";

                    case "planfinansowywydatkownazadaniazlecone":
                        return "Plan finansowy wydatków na zadania zlecone";

                    case "wpf":
                        var wpf = (Attachments.WPF.Attachment)this;
                        if ((String.IsNullOrEmpty(wpf.YearFrom)) || (String.IsNullOrEmpty(wpf.YearTo)))
                            return "Wieloletnia Prognoza Finansowa";
                        return String.Format("Wieloletnia Prognoza Finansowa na lata {0} - {1}", wpf.YearFrom, wpf.YearTo);

                    case "przedsiewzieciawpf":
                        return "Wykaz przedsięwzięć do WPF";

                    case "tekst":
                        return "Tekst";

                    case "prognozadlugu":
                        var debt = (Attachments.Debt.Attachment)this;
                        // A zero year on either side is treated as no range, giving the plain
                        // title.
                        if ((debt.YearFrom == 0) || (debt.YearTo == 0))
                            return "Prognoza Długu";
                        return String.Format("Prognoza Długu na lata {0} - {1}", debt.YearFrom, debt.YearTo);

                    default:
                        // Names without a mapping are shown unchanged, keeping their original
                        // case.
                        return Name;
                }
            }
        }

        public string Description { get; set; }

        internal bool Omit { get; set; }
        internal bool Import { get; set; }
        internal AttachmentInsertPlace ImportInsertPlace { get; set; }

        public PlanningDocument PlanningDocument
        {
            get { return this.planningDocument; }
        }

        /// <summary>
        /// Only "wpf" and "prognozadlugu" attachments are marked landscape; the check ignores case.
        /// </summary>
        internal bool Landscape
        {
            get
            {
                return ((this.Name.ToLower() == "wpf") || (this.Name.ToLower() == "prognozadlugu"));
            }
        }

        public AttachmentBase(PlanningDocument planningDocument)
        {
            this.planningDocument = planningDocument;
            // New attachments default to the ATTACHMENT insert place until changed.
            this.ImportInsertPlace = AttachmentInsertPlace.ATTACHMENT;
        }

        public override void LoadXML(System.Xml.Linq.XElement element)
        {
            // LocalName drops any XML namespace, so only the element's own name is kept.
            this.Name = element.Name.LocalName;

            // Description stays unset when the element has no "opis" child.
            var xDescription = element.GetElement(true, "opis", true);
            if (xDescription != null)
                this.Description = xDescription.Value;
        }

        /// <summary>
        /// Returns null for element names it does not know, so callers must check before calling
        /// LoadXML; matching ignores case.
        /// </summary>
        public static AttachmentBase CreateInstance(XElement element, PlanningDocument planningDocument)
        {
            switch (element.Name.ToString().ToLower())
            {
                case "dochody":
                case "wydatki":
                case "przychody":
                case "rozchody":
                case "planfinansowydochodownazadaniazlecone":
                case "planfinansowywydatkownazadaniazlecone":
                    return new Attachments.IE.Attachment(planningDocument);

                case "wpf":
                    return new Attachments.WPF.Attachment(planningDocument);

                case "przedsiewzieciawpf":
                    return new Attachments.WPFProject.Attachment(planningDocument);

                case "tekst":
                    return new Attachments.Text.Attachment(planningDocument);

                case "prognozadlugu":
                    return new Attachments.Debt.Attachment(planningDocument);

                default:
                    return null;

            }
        }
        public abstract XElement RenderHTML();

    }
}
