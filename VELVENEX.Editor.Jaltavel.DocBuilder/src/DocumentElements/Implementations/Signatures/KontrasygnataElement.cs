/*
 * Turns the "kontrasygnata" XML element into a countersignature block by giving the shared base
 * element a countersignature model, which the base loads from the XML and writes into a borderless
 * two-cell table.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.SignaturesDataParser.SignatureModels;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures
{
    /// <summary>
    /// Renders a countersignature block; the model is set before base.Execute, which reads it.
    /// </summary>
    [ElementName("kontrasygnata")]
    public class KontrasygnataElement : SignatureBaseElement
    {
        /// <summary>
        /// Passes the same element name that the attribute registers.
        /// </summary>
        public KontrasygnataElement(XElement xmlElement, DocumentElementBuilder builder) :
            base("kontrasygnata", xmlElement, builder)
        {

        }

        public override DocumentElement Execute()
        {
            // A new model is created on each call, so a repeated Execute reloads from the XML
            // instead of reusing earlier data.
            SignatureDate = new SignatureKontrasignateModel();
            base.Execute();
            return this;
        }
    }
}
