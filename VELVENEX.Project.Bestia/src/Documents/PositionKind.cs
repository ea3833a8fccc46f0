/*
 * Kinds of budget position, each with a Polish Description label and an ASCII Category key such as
 * PorozumieniaJST.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace VELVENEX.Project.Bestia.Documents
{
    /// <summary>
    /// Typ pozycji budzetowej
    /// </summary>
    internal enum PositionKind
    {
        [Description("Własne")]
        [Category("Wlasne")]
        Own,

        [Description("Zlecone")]
        [Category("Zlecone")]
        Delegated,

        [Description("Porozumienia")]
        [Category("Porozumienia")]
        Agreement,

        [Description("Porozumienia z JST")]
        [Category("PorozumieniaJST")]
        AgreementJST,

        [Description("Porozumienia z AR")]
        [Category("PorozumieniaAR")]
        AgreementAR,

        /// <summary>
        /// None is fixed at 100 while Own through AgreementAR take 0 to 4, so default(PositionKind)
        /// is Own, not None.
        /// </summary>
        [Description("None")]
        [Category("None")]
        None = 100
    }
}
