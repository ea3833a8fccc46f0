namespace Legislator.DependencyInjection
{
    /// <summary>
    /// One registration rule for <see cref="DependencyInjectionController.InitializeAssemblyControllers"/>:
    /// classes whose name ends with NameEndsWith go into the container, as one shared instance
    /// when Singleton is set, else as a new instance per lookup.
    /// </summary>
    public class AppendToContainerClassWhoseNameEndsWith
    {
        public string NameEndsWith { get; set; }

        public bool Singleton { get; set; }
    }
}
