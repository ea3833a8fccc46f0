/*
 * Names the four update phases, numbered 0 to 3 from download to finalize, with no display labels.
 */
namespace VELVENEX.Update.UI
{
    enum UpdateStatus
    {

        Download = 0,
        Unpack = 1,
        Install = 2,
        Finalize = 3,
    }
}
