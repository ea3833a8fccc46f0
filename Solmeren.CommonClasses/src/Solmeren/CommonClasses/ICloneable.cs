namespace Solmeren.CommonClasses
{
    /// <summary>
    /// Typed copy: Clone returns the copy as T, so callers need no cast.
    /// </summary>
    public interface ICloneable<T>
    {
        T Clone();
    }
}
