/*
 * Declares an internal class whose only member is an empty parameterless constructor.
 */
using Solmeren.Common.Enumerations.LegalAct;

namespace Solmeren.ProjectsCommon.Journal
{
    class ActRelationTypeDecriptor
    {
        public ActRelationTypeDecriptor()
        {
        }
    }
}
