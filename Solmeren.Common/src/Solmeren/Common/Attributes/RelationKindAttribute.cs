/*
 * Attribute tagging any code element with one LegalActRelationKind, fixed by the constructor;
 * AllowMultiple is left at false, so each target carries at most one.
 */
using System;
using Solmeren.Common.Enumerations.LegalAct;

namespace Solmeren.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class RelationKindAttribute : Attribute
    {
        public LegalActRelationKind RelationKind { get; private set; }

        public RelationKindAttribute(LegalActRelationKind relationKind)
        {
            RelationKind = relationKind;
        }
    }
}
