/*
 * Lists the application distributions, each with display text in its Description attribute.
 */
namespace VELVENEX.Editor.Common
{
    using System.ComponentModel;

    public enum ApplicationDistribution
    {
        /// <summary>
        /// None is -1, below the numbered distributions, with empty text.
        /// </summary>
        [Description("")] None                   = -1     ,
        [Description("Legislator")] LEGISLATOR   = 0      ,
        [Description("Baza Aktów Własnych")] SOLLALOR = 1      ,
    }
}
