/*
 * Holds a licensed user's computer name and user name; only code in the same assembly can set
 * them.
 */
namespace Solmeren.ProjectsCommon.LegalAct.Lic
{
    public sealed class LicUser
    {
        public string ComputerName { get; internal set; }
        public string UserName { get; internal set; }

        public LicUser()
        {
            
        }
    }
}
