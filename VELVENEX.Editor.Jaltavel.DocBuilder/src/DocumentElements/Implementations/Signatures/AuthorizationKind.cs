/*
 * Three-valued enum without explicit values, so brak is 0 and the default.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures
{
    public enum AuthorizationKind
    {
        brak,
        zastepstwo,
        upowaznienie
    }

    

}
