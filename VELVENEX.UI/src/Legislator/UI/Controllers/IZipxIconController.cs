/*
 * Disposable controller contract with a single parameterless Execute action.
 */
using System;

namespace Legislator.UI.Controllers
{
    public interface IZipxIconController : IDisposable
    {
        void Execute();
    }
}
