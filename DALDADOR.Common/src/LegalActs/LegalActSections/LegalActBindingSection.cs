using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using Solmeren.Common.Attributes;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    /// <summary>
    /// Klasa reprezentująca sekcję wiązania obowiązywania.
    /// </summary>
    public class LegalActBindingSection : LegalActSectionBase<LegalActBindingSection>, ILegalActBindingSection
    {
        /// <summary>
        /// Data od kiedy obowiązuje.
        /// </summary>
        [ElementName("from")]
        public DateTime? From { get; private set; }

        /// <summary>
        /// Data do kiedy obowiązuje.
        /// </summary>
        [ElementName("to")]
        public DateTime? To { get; private set; }

        /// <summary>
        /// Daty obowiązywania wstecznego!!!
        /// </summary>
        [ElementName("retrospective")]
        public DateTime? Retrospective { get; private set; }
        
        /// <summary>
        /// Konstruktor klasy.
        /// </summary>
        /// <param name="legalActMark"></param>
        internal LegalActBindingSection(LegalActMark legalActMark)
            : base(legalActMark, LegalActSection.Binding)
        {
        }

        /// <summary>
        /// Ustawienie zawartości sekcji.
        /// </summary>
        /// <param name="from">Data od kiedy obowiązuje.</param>
        /// <param name="to">Data do kiedy obowiązuje.</param>
        /// <param name="retrospective">Data obowiązywania wstecznego.</param>
        public void Set(DateTime? from, DateTime? to, DateTime? retrospective)
        {
            // Each call rebuilds the section from scratch, so a date passed earlier but omitted
            // now disappears from the XML.
            Xml = new XElement("binding");

            // Null and DateTime.MinValue both mean "no date", so the element is left out instead
            // of being written as an empty or minimal date.
            if (from.HasValue && from.Value != DateTime.MinValue)
            {
                Xml.Add(new XElement("from", from.Value.ToShortDateStringPL()));
            }

            if (to.HasValue && to.Value != DateTime.MinValue)
            {
                Xml.Add(new XElement("to", to.Value.ToShortDateStringPL()));
            }

            if (retrospective.HasValue && retrospective.Value != DateTime.MinValue)
            {
                Xml.Add(new XElement("retrospective", retrospective.Value.ToShortDateStringPL()));
            }

            // Load re-reads the new XML, so the properties reflect the serialized text rather than
            // the arguments passed in.
            Load();
        }

        /// <summary>
        /// Parsowanie z xml do property!!!
        /// </summary>
        protected override void Parse()
        {
            // A date whose element is absent from the XML comes back as whatever GetDate returns
            // for a missing element, not as the value last passed to Set.
            From = GetDate("from");
            To = GetDate("to");
            Retrospective = GetDate("retrospective");
        }

        /// <summary>
        /// Ustawienie domyślnych wartości sekcji.
        /// </summary>
        protected override void SetDefault()
        {
            // All three dates start unset, matching a binding element that has no children.
            From = null;
            To = null;
            Retrospective = null;
        }
    }
}
