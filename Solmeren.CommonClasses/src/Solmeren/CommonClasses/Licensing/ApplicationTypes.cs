namespace Solmeren.CommonClasses.Licensing {
    /// <summary>
    /// Application types named by MemebershipAttribute.
    /// </summary>
    public enum ApplicationTypes {
    }
}
