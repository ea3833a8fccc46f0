using Solmeren.ProjectsCommon.LegalAct.Lic;
using System.Collections.Generic;

namespace Legislator.Security.Network.Models
{
    /// <summary>
    /// The seat file of a network installation: which computers use the licence and how many may.
    /// Hands on to Solmeren.ProjectsCommon's LicFile, which reads and writes the file.
    /// </summary>
    public class LicFile
    {
        private readonly Solmeren.ProjectsCommon.LegalAct.Lic.LicFile licFile;

        public LicFile(string fileName)
        {
            licFile = new Solmeren.ProjectsCommon.LegalAct.Lic.LicFile(fileName);
        }

        public IEnumerable<LicUser> Users
        {
            get { return licFile.Users; }
        }

        public void SetMaximum(int value)
        {
            licFile.SetMaximum(value);
        }

        public bool ComputerExists()
        {
            return licFile.ComputerExists();
        }

        public void RemoveComputer()
        {
            licFile.RemoveComputer();
        }

        public bool Check()
        {
            return licFile.Check();
        }

        public void AddComputer()
        {
            licFile.AddComputer();
        }
    }
}
