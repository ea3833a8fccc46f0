/*
 * Shared base for config elements, giving them one way to write an XML element to a file that may
 * be marked read-only.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace VELVENEX.Configuration.ConfigFileElements
{
    public abstract class ConfigFileElementBase
    {
        protected void SaveConfigFile(XElement e, string configFilePath)
        {
            // A read-only file has its attributes reset to Normal first, which also clears any
            // other attributes it had; a failure here is ignored, so the Save below may still
            // throw.
            if (configFilePath.FileExists())
            {
                try
                {
                    if ((File.GetAttributes(configFilePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        File.SetAttributes(configFilePath, FileAttributes.Normal);
                }
                catch
                {
                }
            }
            e.Save(configFilePath);
        }
    }
}
