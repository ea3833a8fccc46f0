/*
 * Lists deployment targets; each member except Other carries a host name in its Description
 * attribute.
 */
using System.ComponentModel;

namespace VELVENEX.Editor.Services.Enumerations
{
    public enum Destination
    {
        Other,
        [Description("dev.prawomiejscowe.pl")] Development,
        [Description("prawomiejscowe.pl")] Production,
        [Description("prawomiejscowe.pl")] DevelopmentLocal
    }
}
