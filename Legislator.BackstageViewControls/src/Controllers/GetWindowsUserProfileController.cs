/*
 * Builds the account name the program runs under, with a domain prefix only when that domain is
 * neither empty nor this machine's own name.
 */
using System;

namespace Legislator.BackstageViewControls.Controllers
{
    public class GetWindowsUserProfileController : IGetWindowsUserProfileController
    {
        public string GetUserName()
        {
            string domain = Environment.UserDomainName;
            // A local account reports the machine name as its domain, compared ignoring case, so
            // domain PC01 on machine pc01 yields the bare user name.
            return string.IsNullOrEmpty(domain) || domain.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                ? Environment.UserName
                : domain + "\\" + Environment.UserName;
        }
    }
}
