/*
 * Turns a "komentuj" element into a document comment placed around the text its child nodes write.
 * When the builder is neither in the formatting mode nor set to show comments in PDF, only the
 * children are written, but CommentId still advances. Otherwise the comment body comes from a
 * matching comment in the package configuration, loaded as base64-encoded RTF. If no match is
 * found or the RTF cannot be used, the body falls back to the plain "tresc" text.
 */
using Solmeren.Common.LegalActXml;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Aspose.Words;
using CommonShared.Attributes;
using VELVENEX.Configuration;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PropCommonShared = CommonShared;

namespace VELVENEX.Export.DocumentElements.InlineUnits
{
    [ElementName("komentuj")]
    public class Komentarz : InlineTextElement
    {
        public Komentarz(System.Xml.Linq.XElement element, LegalActBuilder builder)
            : base("komentuj", element, builder)
        {
        }

       

        public override DocumentElement Execute()
        {
            if (!Builder.IsLegislatorApplyFormatingMode && !Builder.Options.LegalActFormatting.ShowCommentsInPDF)
            {
                ExecuteNodes();
                Builder.CommentId++;
                return this;
            }

            string id = Element.Attribute("id").Value();
            string author = Element.Attribute("autor").Value();
            string initials = Element.Attribute("inicjaly").Value();
            string content = Element.Attribute("tresc").Value();
            DateTime date = new Solmeren.Common.LegalActXml.XmlDateTime(Element.Attribute("data").Value()).Date;

            // A comment with empty "tresc" produces no comment and does not advance the comment
            // id; only its child nodes are written.
            if (content.IsNotNullOrEmpty())
            {
                Aspose.Words.Comment comment = new Aspose.Words.Comment(Builder.Document, author, initials, date);
                bool passed = false;

                Solmeren.Zipx.Package.Properties.NotesElements.Comment selectedComment = null;
                if (Builder.ZipxConf.IsNotNull() && Builder.ZipxConf.Comments.IsNotNull() && Builder.ZipxConf.Comments.Count > 0)
                {
                    // A match by id is tried first, then a match by identical text. A configured
                    // comment can therefore match when the ids differ but its text equals "tresc".
                    // When several comments share an id or a text, the first one wins.
                    selectedComment = Builder.ZipxConf.Comments.Where(x => x.Id.Equals(id)).FirstOrDefault();

                    if (selectedComment.IsNull())
                        selectedComment = Builder.ZipxConf.Comments.Where(x => x.Text.Equals(content)).FirstOrDefault();
                }

                if (selectedComment.IsNotNull())
                {
                    byte[] buffer = null;
                    // An RtfText that cannot be decoded as base64 leaves buffer null. The code
                    // then falls through to the plain-text body instead of stopping the export.
                    try
                    {
                        buffer = Convert.FromBase64String(selectedComment.RtfText);
                    }
                    catch
                    {

                    }

                    if (buffer.IsNotNull())
                    {
                        using (MemoryStream stream = new MemoryStream(buffer))
                        {
                            Document document = new Document(stream, new Aspose.Words.Loading.LoadOptions() { LoadFormat = LoadFormat.Rtf });

                            if (document.IsNotNull())
                            {
                                // Only the paragraphs in the body of the RTF's first section are
                                // used. ImportNode with true copies each paragraph with its
                                // children into the target document, which lets it be appended to
                                // the comment.
                                foreach (Paragraph para in document.Sections[0].Body.Paragraphs)
                                {
                                    Node node = Builder.Document.ImportNode(para, true);
                                    comment.AppendChild(node);
                                }

                                passed = true;
                            }
                        }
                    }
                }

                // This branch runs when no configured comment matched, its RTF could not be
                // decoded, or loading gave no document. The body is then a single paragraph
                // holding the raw "tresc" text.
                if (passed == false)
                {
                    Paragraph para = new Paragraph(Builder.Document);
                    para.AppendChild(new Run(Builder.Document, content));
                    comment.AppendChild(para);
                }

                // The start and end markers share the current CommentId. The insert order is
                // comment, range start, children, range end, so the range covers exactly what the
                // children write. CommentId is then incremented, so the next comment gets its own
                // pair of markers.
                CommentRangeStart commentRangeStart = new CommentRangeStart(Builder.Document, Builder.CommentId);
                CommentRangeEnd commentRangeEnd = new CommentRangeEnd(Builder.Document, Builder.CommentId);

                Builder.InsertNode(comment);
                Builder.InsertNode(commentRangeStart);
                ExecuteNodes();
                Builder.InsertNode(commentRangeEnd);

                Builder.CommentId++;
            }
            else
            {
                ExecuteNodes();
            }
            return this;
        }
    }
}
