namespace Solmeren.CommonClasses.Licensing {
}
