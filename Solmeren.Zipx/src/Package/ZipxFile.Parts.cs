/*
 * Reads and writes the entries of a zip package: the act XML, two stylesheets, metadata and the
 * typed Properties entries. Every writer serializes an XElement and passes it to AppendFile, and
 * every reader turns GetFile's content back into an XElement. The locked attribute on the act XML
 * is the shared state here: IsFrozen reads it, LockDocument sets it to the true value, and both
 * RemoveSignatures overloads reset it to the false value. Each of these methods edits the tree it
 * read and saves it again with AppendXml. Validate runs three checks in order, and setLastModified
 * stamps FileProperties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.Responses;
using Solmeren.Zipx.Package.Properties.FileProperiesElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Ionic.Zip;

namespace Solmeren.Zipx.Package
{
    /// <summary>
    /// The parts of a package: act XML, its stylesheets, metadata and the Properties files, plus
    /// locking, freezing, signatures and validation.
    /// </summary>
    internal partial class ZipxFile : IZipxFileController
    {
        /// <summary>
        /// Entry names for the two stylesheets; each Append and Get pair uses the same constant, so
        /// renaming one moves both the read and the write.
        /// </summary>
        private const string XSL = "akt.xsl";
        private const string XSLT = "akt.xslt";

        /// <summary>
        /// A package is frozen when its act XML carries zablokowany="tak" (set by LockDocument).
        /// </summary>
        public bool IsFrozen
        {
            get
            {
                XElement xml = GetXml();
                // A missing act XML or a missing attribute reads as not frozen, and so does any
                // attribute value other than the true value.
                return xml.IsNotNull() && xml.Attribute(LockedAttribute.Name).IsNotNull()
                    && xml.Attribute(LockedAttribute.Name).Value == LockedAttribute.GetValue(BooleanValues.True);
            }
        }

        public void AppendFile(ZipxFileInfo fileInfo, XElement xml)
        {
            // A null element writes nothing, so an existing entry is kept rather than cleared.
            if (xml != null)
                AppendFile(fileInfo, xml.ToByteArray());
        }

        public void AppendXml(XElement xml)
        {
            AppendFile(ZipxFiles.XML, xml);
        }

        public void AppendXsl(XElement xsl)
        {
            AppendFile(new ZipxFileInfo(XSL), xsl);
        }

        public void AppendXslt(XElement xslt)
        {
            AppendFile(new ZipxFileInfo(XSLT), xslt);
        }

        public void AppendMetadata(XElement metadataXml)
        {
            AppendFile(ZipxFiles.METADATA, metadataXml);
        }

        public XElement GetXml()
        {
            return GetFile(ZipxFiles.XML).ToXElement();
        }

        public XElement GetXsl()
        {
            return GetFile(XSL).ToXElement();
        }

        public XElement GetXslt()
        {
            return GetFile(XSLT).ToXElement();
        }

        public XElement GetMetadata()
        {
            return GetFile(ZipxFiles.METADATA).ToXElement();
        }

        /// <summary>
        /// Each Properties part is null when the package does not hold it.
        /// </summary>
        public FileProperties GetProperties()
        {
            return Load<FileProperties>(ZipxFiles.FILE_PROPERTIES);
        }

        public Mark GetMark()
        {
            return Load<Mark>(ZipxFiles.MARK);
        }

        public InternalRelations GetInternalRelations()
        {
            return Load<InternalRelations>(ZipxFiles.INTERNAL);
        }

        public ExternalLinks GetExternalLinks()
        {
            var relations = Load<ExternalRelations>(ZipxFiles.EXTERNAL);
            // Unwraps the links and passes null through when the external relations entry is
            // absent.
            return relations.IsNotNull() ? relations.Links : null;
        }

        private T Load<T>(ZipxFileInfo fileInfo) where T : Properties.ZipxXmlBase, new()
        {
            var xml = GetFile(fileInfo).ToXElement();
            // Returns null rather than an empty object, so callers can tell an absent entry from
            // an empty one.
            if (xml.IsNull())
                return null;

            var result = new T();
            // The new() constraint lets the method create the object, which then fills itself from
            // the element.
            result.LoadXml(xml);
            return result;
        }

        public IEnumerable<string> GetBinaryAttachmentsList()
        {
            return getBinaryAttachmentsList();
        }

        public IEnumerable<ZipxFileInfo> GetBinaryAttachments()
        {
            // Entry names in the list use forward slashes and are turned into backslashes before
            // lookup, so "x/y.pdf" becomes "x\y.pdf".
            return getBinaryAttachmentsList().Select(x => ZipxFiles.GetInfo(x.Replace("/", "\\")));
        }

        /// <summary>
        /// Removes the xmldsig signatures from the act XML and unlocks it. With
        /// removeNonDigitalSignatures every Signature element goes, in whatever namespace.
        /// </summary>
        public void RemoveSignatures(bool removeNonDigitalSignatures)
        {
            XElement xml = GetXml();
            if (xml.IsNull())
                return;

            // Without removeNonDigitalSignatures, only Signature elements in the xmldsig namespace
            // match. ToList collects the matches before any are removed, because removing nodes
            // while Descendants is still being enumerated would disturb the walk.
            var signatures = xml.Descendants().Where(xe => xe.Name.LocalName == SIGNATURE
                && (removeNonDigitalSignatures || xe.Name.NamespaceName == XMLDSIG_NAMESPACE)).ToList();
            var locked = xml.Attribute(LockedAttribute.Name);
            // Skips the rewrite when nothing would change, that is no signatures and an attribute
            // that is absent or already false; any other attribute value is reset below.
            if (signatures.Count == 0 && (locked.IsNull() || locked.Value == LockedAttribute.GetValue(BooleanValues.False)))
                return;

            signatures.ForEach(x => x.Remove());
            if (locked.IsNotNull())
                locked.Value = LockedAttribute.GetValue(BooleanValues.False);
            AppendXml(xml);
        }

        /// <summary>
        /// Here unlocking is optional, and the result reports whether the act XML was rewritten.
        /// With unlock false, locked stays null, wasLocked is false and only signatures are
        /// removed.
        /// </summary>
        public bool RemoveSignatures(bool removeNonDigitalSignatures, bool unlock)
        {
            XElement xml = GetXml();
            if (xml.IsNull())
                return false;

            var signatures = xml.Descendants().Where(xe => xe.Name.LocalName == SIGNATURE
                && (removeNonDigitalSignatures || xe.Name.NamespaceName == XMLDSIG_NAMESPACE)).ToList();
            var locked = unlock ? xml.Attribute(LockedAttribute.Name) : null;
            // Any value other than the false value counts as locked, including unexpected ones.
            bool wasLocked = locked.IsNotNull() && locked.Value != LockedAttribute.GetValue(BooleanValues.False);
            if (signatures.Count == 0 && !wasLocked)
                return false;

            signatures.ForEach(x => x.Remove());
            if (wasLocked)
                locked.Value = LockedAttribute.GetValue(BooleanValues.False);
            AppendXml(xml);
            return true;
        }

        /// <summary>
        /// A package must be a readable zip archive holding the mark (Properties\mark.xml).
        /// </summary>
        public ActionResult Validate()
        {
            string name = System.IO.Path.GetFileName(FileName);
            try
            {
                // The checks run in order, and each later one relies on the earlier ones passing.
                // The second argument makes DotNetZip also test extracting the entries, not just
                // read the directory.
                if (!ZipFile.IsZipFile(FileName, true))
                    return ActionResult.CreateError("Plik " + name + " nie jest poprawnym plikiem ZIPX!");

                if (!FileExists(ZipxFiles.MARK))
                    return ActionResult.CreateError("Plik " + name + " nie zawiera metryki (" + ZipxFiles.MARK.Path + ")!");

                if (GetMark().IsNull())
                    return ActionResult.CreateError("Metryka pliku " + name + " jest niepoprawna!");
            }
            catch (Exception ex)
            {
                // Exceptions from any check become an error result instead of propagating to the
                // caller.
                return ActionResult.CreateError(ex);
            }
            return ActionResult.CreateSuccess();
        }

        /// <summary>
        /// Writes the lock entry with who locked the package and when.
        /// </summary>
        public void LockFile()
        {
            // The date is local time written with XAttribute's own formatting.
            AppendFile(ZipxFiles.LOCK, new XElement("lock",
                new XAttribute("user", Environment.UserName),
                new XAttribute("machine", Environment.MachineName),
                new XAttribute("date", DateTime.Now)));
        }

        /// <summary>
        /// Freezes the act: raises BeforeLockDocument, then sets zablokowany="tak" on the act XML.
        /// </summary>
        public void LockDocument()
        {
            // The event is raised before the act XML is read, so handlers run even when there is
            // no act XML and nothing ends up being locked.
            OnBeforeLockDocument();

            XElement xml = GetXml();
            if (xml.IsNull())
                return;

            xml.SetAttributeValue(LockedAttribute.Name, LockedAttribute.GetValue(BooleanValues.True));
            AppendXml(xml);
        }

        private void setLastModified(bool forceExecute, string fileName)
        {
            // Does nothing unless isModified is set or the caller forces it.
            if (!forceExecute && !isModified)
                return;

            // When no properties are stored, a fresh object is used, so its other fields keep
            // their defaults.
            var properties = GetProperties() ?? new FileProperties();
            properties.Modified = DateTime.Now;
            properties.Modifier = Environment.UserName;
            // The fileName argument wins over FileName, and only its last segment is stored, so a
            // full path ending in "a.zipx" stores "a.zipx".
            properties.FileName = System.IO.Path.GetFileName(fileName ?? FileName);
            AppendFile(ZipxFiles.FILE_PROPERTIES, properties.GetXml());
        }
    }
}
