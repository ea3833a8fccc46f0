/*
 * Turns the XHTML held in EditData into a legal-act XML document. Input that is a whole HTML page
 * is cut down to its body; input that does not start with a body tag is parsed and handed to the
 * document element type mapped from its class attribute or element name. Body input goes through
 * RootDocumentElement, then footnote contents are created, hard spaces are converted and empty
 * formatting elements are removed, in that order. The result is Data.Document, or the exception
 * object if anything throws.
 */
using System;
using System.Linq;

namespace VELVENEX.Project.Xml.Generators
{
    using System.Xml.Linq;
    using System.Collections.Generic;
    using Solmeren.Common.Attributes;
    using VELVENEX.Project.Xml.DocumentElements;
    using VELVENEX.Project.Xml.DocumentElements.BlockLevelElements;

    internal class XmlGenerator
    {
        public EditData LegalActData { get; private set; }

        private XmlGenerator()
        {

        }

        public XmlGenerator(EditData data)
        {
            LegalActData = data;
            // FootnoteReferenceElement keeps footnote data in static members, so it is cleared
            // here to keep footnotes from an earlier conversion out of this one.
            FootnoteReferenceElement.Clear();//Usuwanie przypisów!!!
        }

        public object Execute()
        {
            try
            {
                if (!string.IsNullOrEmpty(LegalActData.Xhtml))
                {
                    if (LegalActData.Xhtml.Contains("<html"))
                    {
                        // Keeps the text from <body up to, but not including, </html>, so the
                        // string then starts with the body tag and is handled by the body path
                        // below.
                        LegalActData.Xhtml = LegalActData.Xhtml.Substring(LegalActData.Xhtml.IndexOf("<body"),
                                                                          LegalActData.Xhtml.IndexOf("</html>") -
                                                                          LegalActData.Xhtml.IndexOf("<body"));
                    }
                    else if (!LegalActData.Xhtml.StartsWith("<body"))
                    {
                        // This path handles a fragment whose root is not body; the document
                        // element type is looked up from the class attribute, or from the element
                        // name when class is empty.
                        LegalActData.Body = XElement.Parse(LegalActData.Xhtml);
                        if (LegalActData.Body != null)
                        {
                            var docType = ElementNameAttribute.GetDocumentElementType(string.IsNullOrEmpty(LegalActData.Body.Attribute("class").Value())
                                                                                          ? LegalActData.Body.Name.LocalName
                                                                                          : LegalActData.Body.Attribute("class").Value());
                            if (docType != null)
                            {
                                // The chosen type must have a constructor taking the element and
                                // the EditData; the result is Data.Document, with no footnote or
                                // space post-processing.
                                var documentElement = Activator.CreateInstance(docType, LegalActData.Body, LegalActData) as DocumentElement;
                                if (documentElement != null)
                                {
                                    documentElement.Execute();
                                }
                                return LegalActData.Document;
                            }
                        }
                    }

					// Reached for body input, and also for a fragment when no type matched its
					// name, in which case the fragment itself is used as the root.
					if (!string.IsNullOrEmpty(LegalActData.Xhtml))
					{
						LegalActData.Body = XElement.Parse(LegalActData.Xhtml);
						LegalActData.XmlProcessedElementsCount = 0;
						if (LegalActData.Body != null)
						{
							if (LegalActData.ReportProgress)
							{
								// Descendants are counted only when progress is reported, giving a
								// total to compare with XmlProcessedElementsCount.
								LegalActData.XmlElementsCount = LegalActData.Body.Descendants().Count();
							}

							var htmlBody = new RootDocumentElement(LegalActData);
							if (htmlBody != null)
							{
								htmlBody.Execute();
								// Footnotes are built only after the whole body has been
								// processed, then spaces are converted and empty elements removed.
								createContentsOfFootnotes();
								convertHardSpaces();
								removeEmptyElements();
							}
						}
					}
				}

                return LegalActData.Document;
            }
            catch (Exception e)
            {
                // Exceptions are returned as the result rather than thrown, so callers must check
                // whether the object is an Exception.
                return e;
            }
        }

        private void removeEmptyElements()
        {
            // Selects bold, italic, underline, subscript and superscript elements whose value is
            // empty.
            var el = LegalActData.Document.DescendantsAndSelf().Where(xe => (xe.Name.LocalName == "wytluszczenie" || xe.Name.LocalName == "kursywa" ||
                              xe.Name.LocalName == "podkreslenie" || xe.Name.LocalName == "indeks-dolny" ||
                              xe.Name.LocalName == "indeks-gorny") && xe.Value() == string.Empty);
            if (el.Count() > 0)
            {
                // The Remove extension takes a copy of the sequence first, so removing while the
                // query is lazy does not break iteration.
                el.Remove();
            }
        }
        private void convertHardSpaces()
        {
            // ToList takes a snapshot of the matching text nodes before their values are changed.
            var el = LegalActData.Document.DescendantNodesAndSelf().Where(xe => xe is XText && (xe as XText).Value().ContainsInTable(false, "[]", "&gt;", "&lt;")).ToList();
            string xml;
            XElement eee;
            foreach (XText xText in el)
            {
                if (!string.IsNullOrEmpty(xText.Value))
                {
                    // The ampersand is escaped first, so the literal text entities survive
                    // parsing; for example a[]b &lt; c becomes a&#160;b &#60; c and parses to a, a
                    // nonbreaking space, b, then a literal < and c.
                    xml = @"<opakowanie>" + xText.Value.Replace("&", "&amp;").Replace("<", "&lt;").Replace("[]", "&#160;").Replace("&amp;gt;", "&#62;").Replace("&amp;lt;", "&#60;") + @"</opakowanie>";
                    eee = XElement.Parse(xml);
                    xText.Value = eee.Value;
                }
            }
        }
        private void createContentsOfFootnotes()
        {
            // Each stored footnote entry with non-null text is turned into a FootnoteElement and
            // executed in list order; null entries are skipped.
            if (FootnoteReferenceElement.TextElements != null)
            {
                int count = FootnoteReferenceElement.TextElements.Count;
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        FootnoteElementData f = FootnoteReferenceElement.TextElements[i];
                        if (f != null && f.Text != null)
                        {
                            FootnoteElement fe = new FootnoteElement(f.Text, LegalActData);
                            fe.Execute(f);
                        }
                    }
                }
            }
        }
    }
}
