/*
 * Defines a factory that builds the named backstage view control and exposes the options content
 * controller.
 */
using Legislator.BackstageViewControls;
using Legislator.BackstageViewControls.ContentControls;

namespace Legislator.UI.Controllers
{
    public interface ILegislatorBackstageViewCreateController
    {
        IOptionsContentControlController OptionsControl { get; }

        LegislatorBackstageView CreateLegislatorBackstageViewControl(string name);
    }
}
