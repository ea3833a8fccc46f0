/*
 * Two-value alignment enum; Left is 0 and therefore the default value.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures
{
    public enum SignatureTableTextAligmnet
    {
        Left,
        Right
    }
}
