/*
 * Implements ILegislatorProductsKeysControllerSingleton with no members of its own and a
 * constructor that does nothing.
 */
namespace Legislator.Security.Network.Controllers
{
    public class LegislatorProductsKeysControllerSingleton : ILegislatorProductsKeysControllerSingleton
    {
        public LegislatorProductsKeysControllerSingleton()
        {
        }
    }
}
