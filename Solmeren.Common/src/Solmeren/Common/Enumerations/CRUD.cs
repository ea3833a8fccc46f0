/*
 * Names the four create, read, update and delete operations.
 */
using Solmeren.Common.Attributes;

namespace Solmeren.Common.Enumerations
{
    public enum CRUD
    {
        Create,
        Read,
        Update,
        Delete
    }
}
