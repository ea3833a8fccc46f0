/*
 * Contract with one method that writes signature text taken from a SignatureDataBaseModel.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.DocSignatureBuilder
{
    public interface ISignatureTextWriter
    {
        void WriteSignatureText(SignatureDataBaseModel sigDate);
    }
}
