/*
 * Turns the input XML into a Word document through DocumentElementBuilder, saves it to the
 * destination path, and then rewrites the saved file's word/document.xml to strip direct paragraph
 * and run formatting. The Aspose license is loaded from an embedded resource before the builder
 * runs. The cleanup reads and writes the package part through Plugin.ControllerInstance, so it
 * only works after Save has produced the file. The built Document stays alive meanwhile because
 * the cleanup looks up a style on it.
 */
using Aspose.Words;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using VELVENEX.Editor.Jaltavel.DocBuilder.Plugins;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder
{
    public class JaltavelController : IDisposable
    {
        public void Dispose()
        {
            
        }

        /// <summary>
        /// Throws ArgumentException for a null or empty destination path or a null XML element;
        /// tempFolder, actMetadata and pluginConfig are passed on unchecked.
        /// </summary>
        public void ExecuteExportToJaltavel(string destinationDocFilePath, XElement inputXml, string tempFolder, Common.IJaltavelLegalActMetadata actMetadata, Plugins.IPluginConfiguration pluginConfig)
        {
            if (destinationDocFilePath.IsNullOrEmpty())
                throw new ArgumentException("Nie przekazano ścieżki docelowej do pliku DOCX!", nameof(destinationDocFilePath));

            if (inputXml.IsNull())
                throw new ArgumentException("Nie przekazano pliku XML!", nameof(inputXml));

            // Aspose.Words applies evaluation limits to documents handled without a license, so
            // the license is set before any building starts.
            var licenseStream = new MemoryStream(Properties.Resources.Aspose_Total);
            var license = new Aspose.Words.License();
            license.SetLicense(licenseStream);

            using (DocumentElementBuilder builder = new DocumentElementBuilder(inputXml, actMetadata, pluginConfig))
            {
                // Assigned before Execute so the value is in place for the whole build.
                builder.BasePath = tempFolder;

                builder.Execute();
                var doc = builder.Document;
                doc.Save(destinationDocFilePath);
                // Runs on the file just written, not on doc, so the in-memory document keeps its
                // formatting; only the saved package is changed.
                FixDocumentStyles(destinationDocFilePath, doc);
            }
        }

        /// <summary>
        /// Does nothing when the file does not exist. Otherwise it edits the main document XML so
        /// named styles, not direct formatting, decide paragraph and run appearance, and then
        /// writes the part back.
        /// </summary>
        private void FixDocumentStyles(string destinationDocFilePath, Document doc)
        {
            if (destinationDocFilePath.FileExists())
            {
                var style = JaltavelStyles.Style_007_NIEART_TEKST.GetStyle(doc);
                var newSize = style.Font.Size;
                

                XElement content = Plugins.Plugin.ControllerInstance.GetFile(destinationDocFilePath, "word/document.xml").ToXElement();

                // Matching on LocalName ignores the WordprocessingML namespace, so w:pPr, w:r and
                // their children are found however the namespace is declared.
                foreach (XElement pPr in content.Descendants().Where(x => x.Name.LocalName == "pPr"))
                {
                    // Paragraphs with a named style lose their direct paragraph properties except
                    // section properties and list numbering, so the style decides their look;
                    // paragraphs without pStyle keep theirs.
                    if (pPr.Elements().Where(x => x.Name.LocalName == "pStyle").Count() > 0)
                    {
                        pPr.Elements().Where(x => x.Name.LocalName != "pStyle" && x.Name.LocalName != "sectPr" && x.Name.LocalName != "numPr").Remove();
                    }
                } 

                // Every run's rPr loses its sz element, so run font sizes fall back to those of
                // the styles.
                foreach (XElement r in content.Descendants().Where(x => x.Name.LocalName == "r"))
                {
                    XElement rPr = r.Elements().Where(x => x.Name.LocalName == "rPr").FirstOrDefault();
                    if (rPr.IsNotNull())
                    {
                        rPr.Elements().Where(x => x.Name.LocalName == "sz").Remove();
                        // Only formatting that is switched off by these exact values goes (b, i,
                        // caps and strike with val "0", u "none", color "000000", vertAlign
                        // "baseline"); for example a b element with val "false" or no val stays.
                        rPr.Elements().Where(x => x.Name.LocalName == "b" && x.Attributes().Where(a => a.Name.LocalName == "val" && a.Value == "0").Any()).Remove();
                        rPr.Elements().Where(x => x.Name.LocalName == "i" && x.Attributes().Where(a => a.Name.LocalName == "val" && a.Value == "0").Any()).Remove();
                        rPr.Elements().Where(x => x.Name.LocalName == "u" && x.Attributes().Where(a => a.Name.LocalName == "val" && a.Value == "none").Any()).Remove();
                        rPr.Elements().Where(x => x.Name.LocalName == "caps" && x.Attributes().Where(a => a.Name.LocalName == "val" && a.Value == "0").Any()).Remove();
                        rPr.Elements().Where(x => x.Name.LocalName == "strike" && x.Attributes().Where(a => a.Name.LocalName == "val" && a.Value == "0").Any()).Remove();
                        rPr.Elements().Where(x => x.Name.LocalName == "color" && x.Attributes().Where(a => a.Name.LocalName == "val" && a.Value == "000000").Any()).Remove();
                        rPr.Elements().Where(x => x.Name.LocalName == "vertAlign" && x.Attributes().Where(a => a.Name.LocalName == "val" && a.Value == "baseline").Any()).Remove();

                        // An rPr left with no children is dropped rather than kept empty.
                        if(rPr.HasElements == false)
                        {
                            rPr.Remove();
                        }
                    }
                }
                Plugins.Plugin.ControllerInstance.AppendFileAs(destinationDocFilePath, content.ToByteArray(), "word/document.xml");
            }
        }
    }
}
