namespace Legislator.Security.Network.Controllers
{
    /// <summary>
    /// Handed by the main program to every backstage view it creates; none of its callers asks it
    /// for anything yet.
    /// </summary>
    public interface ILegislatorProductsKeysControllerSingleton
    {
    }
}
