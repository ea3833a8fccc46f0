/*
 * Two pieces sit here. ZalnolioController is the single entry point the editor uses to build
 * amendments, technical and tracking-changes amendments and consolidations, and to save them. Each
 * public operation creates a short-lived worker inside a using block and returns that worker's
 * result. For several workers, the worker's progress and completion events are re-raised through
 * this instance's Progress and ProcessEnd, so a caller subscribes once. XmlAmendmentInfo parses a
 * link element's typ and cel attributes into a list of folder, source-element and attachment id
 * sets, and records the element's following citation and its parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using VELVENEX.Editor.Core.Data;
using VELVENEX.Editor.ZALNOLIO.Documents;
using VELVENEX.Editor.ZALNOLIO.Documents.Unified;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.Common;
using VELVENEX.Editor.Core;
using VELVENEX.Editor.Core.Controls;
using AmendmentChangeType = VELVENEX.Editor.Common.AmendmentChangeType;
using EventArgs = Solmeren.CommonClasses.EventArgs<string>;
using VELVENEX.Editor.Common.Commands;

namespace VELVENEX.Editor.ZALNOLIO
{
    public class ZalnolioController : IDisposable
    {
        public const string TITLE = "Wersja Premium";

        public event EventHandler<Solmeren.CommonClasses.EventArgs<string>> Progress;

        public event EventHandler ProcessEnd;

        /// <summary>
        /// Detaches every subscriber of both events at once, so a reused instance does not keep
        /// notifying handlers from an earlier operation.
        /// </summary>
        public void ClearEvents()
        {
            if (Progress.IsNotNull())
            {
                Progress = null;
            }

            if (ProcessEnd.IsNotNull())
            {
                ProcessEnd = null;
            }
        }


        public ZalnolioController()
        {
        }

        /// <summary>
        /// The worker's handlers stay attached only while the using block runs, because the worker
        /// is disposed as soon as Execute returns.
        /// </summary>
        public string CreateNewAmendment(string fileName = null)
        {
            using (var builder = new AmendmentController())
            {
                builder.Process += builder_Process;
                builder.ProcessEnd += builder_ProcessEnd;

                return builder.Execute(fileName);
            }
        }

        private void builder_ProcessEnd(object sender, System.EventArgs e)
        {
            this.OnProcessEnd();
        }

        /// <summary>
        /// EventArgs here is the alias for the string-carrying event args. The message is forwarded
        /// with no format arguments, so OnProgress passes it through unchanged even if it contains
        /// braces.
        /// </summary>
        private void builder_Process(object sender, EventArgs e)
        {
            this.OnProgress(e.Entity);
        }

        public string CreateNewTechnicalAmendment(string fileName = null)
        {
            using (var builder = new TechnicalAmendmentController())
            {
                builder.Process += builder_Process;
                builder.ProcessEnd += builder_ProcessEnd;

                return builder.Execute(fileName);
            }
        }

        /// <summary>
        /// No handlers are wired on this path or the next, so callers get no Progress or ProcessEnd
        /// notifications from tracking-changes work.
        /// </summary>
        public string CreateNewTrackingChangesAmendment()
        {
            using (var builder = new TrackingChangesAmendmentController())
            {
                return builder.Execute();
            }
        }

        public string CreateAmendmentFromTrackingChanges(string fileName)
        {
            using (var builder = new TrackingChangesAmendmentController())
            {
                return builder.ExecuteNewAmendment(fileName);
            }
        }

        public string CreateConsolidation(string fileName = null)
        {
            using (var builder = new ConsolidationController())
            {
                builder.Process += builder_Process;
                builder.ProcessEnd += builder_ProcessEnd;

                return builder.Execute(fileName);
            }
        }

        public bool AddAmendmendTag(TableOfContentTreeElement treeElement, AmendmentWorkingFolderItem folderItem,
            AmendmentsItemType itemType, AmendmentChangeType amendmentChangeType, EditorControl editor, TableOfContentControl treeControl,
            Func<RedactionalUnit, InternalRelation, AmendmentsItemType, AmendmentChangeType, InternalRelation> addAttachmentMethod)
        {
            using (var builder = new AmendmentController())
            {
                builder.Process += builder_Process;
                builder.ProcessEnd += builder_ProcessEnd;

                // True when the tree element is a leaf, meaning GetChildren is null or yields no
                // items. An element with two children gives false. The value is handed to the
                // builder together with the append-point command id.
                var firstChild = treeElement.GetChildren == null ||
                                 (treeElement.GetChildren != null && treeElement.GetChildren.Count() == 0);

                return builder.AddAmendmendTag(treeElement, folderItem, itemType, editor, treeControl, addAttachmentMethod,
                    firstChild, EditorCommandId.AppendPointUnitEditorCommandId, null, false, amendmentChangeType);
            }
        }

        public bool AddAmendmendTag_Title(AmendmentWorkingFolderItem folderItem, EditorControl editor)
        {
            using (var builder = new AmendmentController())
            {
                builder.Process += builder_Process;
                builder.ProcessEnd += builder_ProcessEnd;

                return builder.AddAmendmendTag_Title(folderItem, editor);
            }
        }

        /// <summary>
        /// The controller passes itself to the save controller. Unlike the builder methods, it
        /// wires no handlers here.
        /// </summary>
        public bool SaveAmendmentChanges(EditorControl editor, XElement xml, TableOfContentControl toc)
        {
            using (var controller = new AmendmentSaveController(this))
            {
                return controller.SaveChanges(editor, xml, toc);
            }
        }

        public void SaveComparative(IZipxFileController zipx, IZipxConfiguration zipxConf, string folderId)
        {
            using (var controller = new AmendmentSaveController(this))
            {
                controller.SaveComparative(zipx, zipxConf, folderId);
            }
        }

        public void SaveShortComparative(IZipxFileController zipx, IZipxConfiguration zipxConf, string folderId)
        {
            using (var controller = new AmendmentSaveController(this))
            {
                controller.SaveShortComparative(zipx, zipxConf, folderId);
            }
        }

        /// <summary>
        /// Only progress is forwarded from unification. ProcessEnd is not raised on this path.
        /// </summary>
        public void SaveUnified(IZipxFileController zipx, IZipxConfiguration zipxConf, string folderId)
        {
            using (var controller = new UnifiedFileController())
            {
                controller.Progress += (sender, e) =>
                {
                    OnProgress(e.Entity);
                };

                controller.Unify(zipx, folderId, zipxConf);
            }
        }

        public void SaveConsolidationUnifiedFile(IZipxFileController zipx)
        {
            using (var controller = new ConsolidationController(this))
            {
                controller.SaveUnifiedFile(zipx);
            }
        }

        /// <summary>
        /// Formatting runs only when at least one argument is supplied. For example,
        /// OnProgress("{0} z {1}", "2", "5") raises "2 z 5". When there are no subscribers, nothing
        /// is formatted or raised.
        /// </summary>
        public void OnProgress(string message, params string[] args)
        {
            if (Progress.IsNotNull())
            {
                if (args.IsNotNull() && args.Length > 0)
                {
                    message = string.Format(message, args);
                }

                Progress(this, new Solmeren.CommonClasses.EventArgs<string>(message));
            }
        }

        public void OnProcessEnd()
        {
            if (ProcessEnd.IsNotNull())
            {
                ProcessEnd(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Nothing to release: the instance holds only its two event delegates.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// One target parsed from a cel attribute. AttachmentId is empty when the target has only two
    /// parts.
    /// </summary>
    class XmlAmendmentIdsInfo
    {
        public string FolderId { get; set; }
        public string SourceElementId { get; set; }
        public string AttachmentId { get; set; }
    }

    /// <summary>
    /// The list of all parsed targets. The single-valued properties expose the first entry and
    /// return empty strings when the list is empty.
    /// </summary>
    class XmlAmendmentInfo : List<XmlAmendmentIdsInfo>
    {
        public string FolderId => this.Count > 0 ? this[0].FolderId : string.Empty;
        public string SourceElementId => this.Count > 0 ? this[0].SourceElementId : string.Empty;
        public string AttachmentId => this.Count > 0 ? this[0].AttachmentId : string.Empty;

        public AmendmentsItemType Type { get; private set; }
        public XElement Citation { get; private set; }
        public XElement Parent { get; private set; }

        /// <summary>
        /// Defaults apply when the element is null or its type matches none of the three link
        /// kinds: an Amendment type, no citation and an empty list.
        /// </summary>
        private XmlAmendmentInfo()
        {
            Type = AmendmentsItemType.Amendment;
            Citation = null;
        }

        public XmlAmendmentInfo(XElement xml) : this()
        {
            if (xml.IsNotNull())
            {
                // Both the cel and typ attributes must be present. The typ text is mapped to a
                // LinkTypeValues member through the enum's description attributes.
                var celAttribute = xml.Attribute("cel").Value;
                var typAttribute = (LinkTypeValues)typeof(LinkTypeValues).GetEnumByDescriptionAttributeString(xml.Attribute("typ").Value);

                // Each recognised type sets Type and strips its own scheme prefix from cel. An
                // unrecognised type keeps the Amendment default and leaves cel unstripped.
                if (typAttribute == LinkTypeValues.AAIsland)
                {
                    // aa://
                    Type = AmendmentsItemType.Amendment;
                    celAttribute = celAttribute.Remove("aa://").Trim();
                }

                if (typAttribute == LinkTypeValues.ACIsland)
                {
                    // ac://
                    Type = AmendmentsItemType.Comparative;
                    celAttribute = celAttribute.Remove("ac://").Trim();
                }

                if (typAttribute == LinkTypeValues.ARIsland)
                {
                    // ar://
                    Type = AmendmentsItemType.Attachment;
                    celAttribute = celAttribute.Remove("ar://").Trim();
                }

                var cels = celAttribute.Split('|');

                foreach (var cel in cels)
                {
                    var ids = cel.Split('.');

                    // A segment that splits into anything other than two or three parts, such as
                    // "F1" or "F1.E2.A3.X", is skipped without error.
                    if (ids.Length == 2)
                    {
                        Add(new XmlAmendmentIdsInfo()
                        {
                            FolderId = ids[0],
                            SourceElementId = ids[1],
                            AttachmentId = string.Empty
                        });
                    }
                    else if (ids.Length == 3)
                    {
                        Add(new XmlAmendmentIdsInfo()
                        {
                            FolderId = ids[0],
                            SourceElementId = ids[1],
                            AttachmentId = ids[2]
                        });
                    }

                }

                // Attachment links get no citation, so Citation stays null for them. For other
                // types, the element named cytowanie that follows the link is looked up.
                if (Type != AmendmentsItemType.Attachment)
                {
                    Citation = xml.NextElement("cytowanie");
                }

                // Parent is recorded for every non-null element, whatever its type.
                Parent = xml.Parent;
            }
        }
    }
}
