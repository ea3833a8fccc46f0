/*
 * Four legal-act statuses, each tagged with a lowercase ASCII Description and a capitalised
 * Category spelled with diacritics.
 */
using System.ComponentModel;

namespace VELVENEX.Editor.Plugins.Core.API
{
    public enum LegalActStatus
    {
        [Description("projekt")]
        [Category("Projekt")]
        Project,
        [Description("uchwalony")]
        [Category("Uchwalony")]
        Passed,
        [Description("przyjety")]
        [Category("Przyjęty")]
        Accepted,
        [Description("ogloszony")]
        [Category("Ogłoszony")]
        Published
    }
}
