/*
 * Merges one added attachment from an amendment package into a unified document package. Execute
 * finds the attachment element in the amendment XML and its relation entry in the amendment
 * configuration. It registers a renumbered copy of that relation in the unified configuration and
 * copies the attachment's file data across. It then rewrites the element's id, name and number
 * attributes, rebuilds its header and footnote, and places it among the unified document's
 * attachments. Placement compares the digits and letter suffix of the "nr" attribute, and
 * IsBinary, IsAttachment and IsIsland decide which file path is copied and where the new name and
 * number are written.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared.Extensions;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
    public class AddAttachmentController : IDisposable
    {
        public IConfigFileControllerSingleton ConfigFileController { get; }

        public UnifiedFootnotesController FootnotesController { get; }

        /// <summary>
        /// Resolves the configuration controller from the shared dependency-injection container and
        /// creates one footnote controller, which Execute uses for each attachment it handles.
        /// </summary>
        public AddAttachmentController()
        {
            ConfigFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            FootnotesController = new UnifiedFootnotesController();
        }

        /// <summary>
        /// Changes unifiedXml in place and returns the same instance. When no element in
        /// amendmentXml has an id equal to AttachmentId, the document comes back unchanged.
        /// </summary>
        public XElement Execute(AmendmentsItem amendmentItem, XElement unifiedXml, XElement amendmentXml, IZipxFileController unifiedFile, IZipxFileController amendmentZipx, IZipxConfiguration unifiedZipxConf, IZipxConfiguration amendmentZipxConf)
        {
            var amendment = amendmentXml.Descendants().Where(x => x.Attribute("id").Value() == amendmentItem.AttachmentId).FirstOrDefault();
            if (amendment.IsNotNull())
            {
                var source = unifiedXml.Descendants().Where(x => x.Attribute("id").Value() == amendmentItem.SourceElementId).FirstOrDefault();

                // The relation carrying the attachment's id; its fields are copied one by one into
                // a new relation for the unified package.
                var relation = amendmentZipxConf.InternalRelations.Where(x => x.Id == amendmentItem.AttachmentId).FirstOrDefault();

                var newRelation = new InternalRelation() { AcceptedOrRejected = relation.AcceptedOrRejected, AddedInTrackingChangesMode = relation.AddedInTrackingChangesMode };
                newRelation.Id = relation.Id;
                newRelation.AllowReplaceHeaderWhenMarkChanged = relation.AllowReplaceHeaderWhenMarkChanged;
                // The amendment number becomes the relation's own Number, and the amendment-number
                // field is cleared for the unified package.
                newRelation.AmendmentNumber = string.Empty;
                newRelation.BinaryAttachmentName = relation.BinaryAttachmentName;
                newRelation.DeleteInTrackingChangesMode = relation.DeleteInTrackingChangesMode;
                newRelation.DrawBinaryAsLink = relation.DrawBinaryAsLink;
                newRelation.DrawBinaryHeader = relation.DrawBinaryHeader;
                newRelation.DrawBinaryTitle = relation.DrawBinaryTitle;
                newRelation.GenerateSimpleXml = relation.GenerateSimpleXml;
                newRelation.IsConsolidation = relation.IsConsolidation;
                newRelation.IsFormatted = relation.IsFormatted;
                newRelation.IsJustificationBinary = relation.IsJustificationBinary;
                newRelation.RelationType = relation.RelationType;
                newRelation.Title = relation.Title;
                newRelation.FileName = relation.FileName;
                newRelation.Type = relation.Type;
                newRelation.UserWhoAddAnAttachment = relation.UserWhoAddAnAttachment;
                newRelation.Number = relation.AmendmentNumber;

                // Parent is set to the id of the element GetParent returns for the names zalacznik
                // or zalacznik_bin around the source element, and stays unset when there is none.
                var parent = source.GetParent(new[] { "zalacznik", "zalacznik_bin" });
                if (parent.IsNotNull())
                {
                    newRelation.Parent = parent.Attribute("id").Value();
                }

                // The full number is computed against the unified relations before newRelation is
                // added to that list.
                var fullNo = newRelation.GetFullNumber(unifiedZipxConf.InternalRelations);
                // Only these three types get a regenerated file name from their element-name
                // format; table images also pass the old file's extension as a second argument, so
                // the extension is kept. All other types keep the copied file name.
                switch (newRelation.RelationType)
                {
                    case InternalRelationType.AttachmentDescriptive:
                    case InternalRelationType.IslandZakazane:
                        {
                            newRelation.FileName = newRelation.RelationType.GetElementName().FormatString(fullNo);
                        }
                        break;

                    case InternalRelationType.TableImage:
                        {
                            newRelation.FileName = newRelation.RelationType.GetElementName().FormatString(fullNo, relation.FileName.FileGetExt(true));
                        }
                        break;
                }

                unifiedZipxConf.InternalRelations.Add(newRelation);
                
                // Binary is checked first. A zalacznik counts as a plain attachment unless its
                // first content child is a Docx or table-image island. Plain attachments and Docx
                // islands copy the content file path, while binaries and table images copy the
                // file stored under the relation's file name. Elements matching no branch get no
                // data copied.
                if (IsBinary(amendment))
                {
                    var data = amendmentZipx.GetFileData(relation.FileName);
                    unifiedFile.Save(newRelation.FileName, data, false);

                    amendment.AddOrUpdateAttribute("id", newRelation.Id);
                    amendment.AddOrUpdateAttribute("nazwa", newRelation.FileName);
                    amendment.AddOrUpdateAttribute("nr", newRelation.Number);
                }
                else if (IsAttachment(amendment))
                {
                    var data = amendmentZipx.GetFileData(ZipxFiles.GetContentFilePath(relation.FileName));
                    unifiedFile.Save(ZipxFiles.GetContentFilePath(newRelation.FileName), data, false);

                    amendment.AddOrUpdateAttribute("id", newRelation.Id);
                    amendment.AddOrUpdateAttribute("nr", newRelation.Number);
                }
                else if (IsIsland(amendment, IslandTypeValues.Docx))
                {
                    var data = amendmentZipx.GetFileData(ZipxFiles.GetContentFilePath(relation.FileName));
                    unifiedFile.Save(ZipxFiles.GetContentFilePath(newRelation.FileName), data, false);

                    amendment.AddOrUpdateAttribute("id", newRelation.Id);
                    // For islands, the file name and number go onto the first wyspa child, and the
                    // attachment element itself only receives the new id.
                    var unit = amendment.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();
                    unit.AddOrUpdateAttribute("nazwa", newRelation.FileName);
                    unit.AddOrUpdateAttribute("nr", newRelation.Number);
                }
                else if (IsIsland(amendment, IslandTypeValues.TABLE_IMAGE))
                {
                    var data = amendmentZipx.GetFileData(relation.FileName);
                    unifiedFile.Save(newRelation.FileName, data, false);

                    amendment.AddOrUpdateAttribute("id", newRelation.Id);
                    var unit = amendment.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();
                    unit.AddOrUpdateAttribute("nazwa", newRelation.FileName);
                    unit.AddOrUpdateAttribute("nr", newRelation.Number);
                }

                var title = amendment.Elements().Where(x => x.Name.LocalName == "tytul").FirstOrDefault();
                var nextStructureSentence = amendment.Elements().Where(x => x.Name.LocalName == "do-aktu").FirstOrDefault();

                // An existing do-aktu header keeps its element but has its content replaced;
                // otherwise the generated header is inserted as the first child. Both happen after
                // the attribute updates above, so the generator gets the element with its new id
                // and number.
                if (nextStructureSentence.IsNotNull())
                {
                    nextStructureSentence.Nodes().Remove();
                    nextStructureSentence.Add(AmendmentCommons.GetAttachmentHeaderXml(amendment, unifiedZipxConf).Nodes());
                }
                else
                {
                    nextStructureSentence = AmendmentCommons.GetAttachmentHeaderXml(amendment, unifiedZipxConf);
                    amendment.AddFirst(nextStructureSentence);
                }

                // The footnote is anchored to the title when one exists, otherwise to the header
                // element, with the final flag set to true.
                if (title.IsNotNull())
                {
                    FootnotesController.AddFootnote(amendmentZipxConf, title, amendment, amendmentItem.Parent, amendmentItem.AmendmentType, false);
                }
                else
                {
                    FootnotesController.AddFootnote(amendmentZipxConf, nextStructureSentence, amendment, amendmentItem.Parent, amendmentItem.AmendmentType, true);
                }


                // Insertion comes last, so the placed element already carries the new attributes,
                // header and footnote.
                AddAttachmentAfterPrevious(source, amendment);
            }

            return unifiedXml;
        }

        /// <summary>
        /// Dodaje załącznik po wskazanym elemencie. Dzieje się rekurencyjnie, ponieważ nie wiadomo gdzie dodany załącznik należy wstawić.
        /// Przychodzą nowości, które należy umieścić pomiędzy zarządzonymi elementami.
        /// </summary>
        private void AddAttachmentAfterPrevious(XElement previousElement, XElement attachment)
        {
            // Splits the number into a digit run and a letter suffix, e.g. "12b" gives num "12"
            // and prim from converting "b". The suffix becomes an int so suffixes can be compared
            // by size.
            string pattern = "(?<num>[0-9]+)(?<prim>[a-z]+)";
            var no = attachment.Attribute("nr").Value();
            var num = no.GetPatternGroupValue(pattern, "num", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            var prim = no.GetPatternGroupValue(pattern, "prim", RegexOptions.IgnoreCase | RegexOptions.Multiline).ConvertStringDec();

            var next = previousElement.NextElement();

            // The search starts at the element right after the source. If that element is not a
            // same-number attachment with a smaller suffix, the attachment goes directly after the
            // source.
            bool isAdded = AddAttachmentAfterPrevious(next, attachment, num, prim);
            if (isAdded == false)
            {
                previousElement.AddAfterSelf(attachment);
            }
        }

        /// <summary>
        /// Dodaje załącznik po wskazanym elemencie. Dzieje się rekurencyjnie, ponieważ nie wiadomo gdzie dodany załącznik należy wstawić.
        /// Przychodzą nowości, które należy umieścić pomiędzy zarządzonymi elementami.
        /// </summary>
        private bool AddAttachmentAfterPrevious(XElement e, XElement attachment, string num, int prim)
        {
            string pattern = "(?<num>[0-9]+)(?<prim>[a-z]+)";
            // StartsWith accepts both zalacznik and zalacznik_bin. Any other element, or the end
            // of the siblings, stops the walk with false.
            if (e.IsNotNull() && e.Name.LocalName.StartsWith("zalacznik"))
            {
                var no = e.Attribute("nr").Value();
                var currentNum = no.GetPatternGroupValue(pattern, "num", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                var currentPrim = no.GetPatternGroupValue(pattern, "prim", RegexOptions.IgnoreCase | RegexOptions.Multiline).ConvertStringDec();

                // Only siblings with the same number, compared as text, and a smaller suffix are
                // passed over.
                if (num == currentNum && prim > currentPrim)
                {
                    // Example: a new suffix value of 3 placed against a sibling of 2 goes directly
                    // after it. Against a sibling of 1, the walk moves to the next element, and if
                    // that one does not qualify, the attachment goes after the sibling of 1. Both
                    // cases return true.
                    if (prim == currentPrim+1)
                    {
                        e.AddAfterSelf(attachment);
                        return true;
                    }
                    else
                    {
                        if (AddAttachmentAfterPrevious(e.NextElement(), attachment, num, prim) == false)
                        {
                            e.AddAfterSelf(attachment);
                        }
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Check if attachment starts with an island of the given type
        /// </summary>
        protected bool IsIsland(XElement e, IslandTypeValues type)
        {
            // jeżeli należy do zalacznika
            if (e.Name.LocalName == "zalacznik")
            {
                // Skips przypis, do-aktu and tytul children, and the first other child decides the
                // result. Only zalacznik is checked, so zalacznik_bin always gives false.
                foreach (var node in e.Elements())
                {
                    if (node.Name.LocalName != "przypis" && node.Name.LocalName != "do-aktu" & node.Name.LocalName != "tytul")
                    {
                        if (node.Name.LocalName == "wyspa")
                        {
                            // The typ attribute is mapped onto the enum through its XML enum names
                            // before it is compared with the requested type.
                            if (node.Attribute("typ").Value().GetEnumByXmlEnum<IslandTypeValues>() == type)
                            {
                                return true;
                            }
                            else
                            {
                                break;
                            }
                        }
                        else if (node.Name.LocalName != "wyspa")
                        {
                            break;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Check if element is attachment
        /// </summary>
        protected bool IsAttachment(XElement e)
        {
            // Islands of types other than Docx and table image still count as plain attachments
            // here.
            return (e.Name.LocalName == "zalacznik"
                   && !IsIsland(e, IslandTypeValues.Docx)
                   && !IsIsland(e, IslandTypeValues.TABLE_IMAGE));
        }

        /// <summary>
        /// Check if element is binary attachment
        /// </summary>
        protected bool IsBinary(XElement e)
        {
            // Binary attachments are recognised by element name alone, with no check of their
            // children.
            return (e.Name.LocalName == "zalacznik_bin");
        }

        /// <summary>
        /// Release
        /// </summary>
        public void Dispose()
        {
        }
    }
}
