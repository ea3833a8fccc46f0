/*
 * Root document-properties record in the properties namespace, filled at construction with fixed
 * Polish category, status and description texts, the current user and time, and the entry
 * assembly's version.
 */
namespace Solmeren.Zipx.Package.Properties.FileProperiesElements
{
    using System;
    using System.Reflection;
    using System.Xml.Linq;

    public class FileProperties : ZipxXmlBase
    {
        public const String COMMENT = "Właściwości dokumentu";

        public String Category { get; set; }
        public String ContentStatus { get; set; }
        public DateTime Created { get; set; }
        public DateTime Modified { get; set; }

        public String Creator { get; set; }
        public String Modifier { get; set; }
        public String Description { get; set; }
        public String Version { get; set; }
        public String FileName { get; set; }
        
        protected override Boolean IsMainElement
        {
            get { return true; }
        }
        
        public FileProperties() : base() 
        {
            // GetEntryAssembly can return null, for example when the code is loaded from unmanaged
            // code, and Version then falls back to "1".
            var assembly = Assembly.GetEntryAssembly();

            this.Category = "Akt prawny";
            this.ContentStatus = "Wersja robocza";
            // Created and Modified read the clock separately and may differ slightly; FileName
            // stays null and is omitted from the XML until set.
            this.Created = DateTime.Now;
            this.Creator = Environment.UserName;
            this.Description = "Dokument projektu aktu prawnego";
            this.Modified = DateTime.Now;
            this.Modifier = Environment.UserName;
            this.Version = assembly == null ? "1" : assembly.GetName().Version.ToString();
        }

        protected override XName N(string localName)
        {
            return Get(localName, "properties");
        }
    }
}
