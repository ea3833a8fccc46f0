/*
 * Picks one of two embedded template resources by the act's Type, writes its bytes to a new .dotm
 * file in the system temp folder and returns that file's path, so each call yields its own file.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using VELVENEX.Editor.Jaltavel.DocBuilder.Properties;
using System;
using System.IO;
using System.Runtime.ExceptionServices;

namespace VELVENEX.Editor.Jaltavel.DocBuilder
{
    public class DocumentBuilderTemplateSelector
    {
        public string GetTemplateForActType(Common.IJaltavelLegalActMetadata actMetadata)
        {
            // A fresh GUID in the name keeps separate calls from writing over each other's
            // template file.
            var tempFile = Path.Combine(Path.GetTempPath(), $"szablon{Guid.NewGuid().ToString()}.dotm");

            // Only the exact, case-sensitive value "obwieszczenie" selects
            // Szablon_tekstu_jednolitego_4_0; any other Type, null included, gets
            // Szablon_aktu_prawnego_4_0.
            if (actMetadata.Type == "obwieszczenie")
            {
                Properties.Resources.Szablon_tekstu_jednolitego_4_0.SaveBytes(tempFile);
            }
            else
            {
                Properties.Resources.Szablon_aktu_prawnego_4_0.SaveBytes(tempFile);
            }

            return tempFile;
        }
    }
}
