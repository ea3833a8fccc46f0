namespace Solmeren.CommonClasses.Networking
{
    /// <summary>
    /// How the proxy server is logged in to. The option forms cast their radio index to this
    /// type, so the first three keep the radio order (no login, default credentials, log in as).
    /// </summary>
    public enum ProxyCredentialsType
    {
        None,
        Current,
        Custom,
        DefinedInApplication
    }
}
