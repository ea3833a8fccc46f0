/*
 * Serializable list of UnitTrackingChangeItem with no members of its own.
 */
namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class UnitTrackingChangeItems : List<UnitTrackingChangeItem>
    {
    }
}
