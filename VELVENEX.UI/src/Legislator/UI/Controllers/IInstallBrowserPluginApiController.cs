/*
 * Defines a disposable controller with a single operation that installs the browser plugin API.
 */
using System;

namespace Legislator.UI.Controllers
{
    public interface IInstallBrowserPluginApiController : IDisposable
    {
        void Install();
    }
}
