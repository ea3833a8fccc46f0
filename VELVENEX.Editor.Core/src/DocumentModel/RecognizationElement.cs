/*
 * Holds one untyped Value paired with a RecognizationElementType tag; both are settable and start
 * at their defaults.
 */
namespace VELVENEX.Editor.Core.DocumentModel
{
    internal class RecognizationElement
    {
        #region Properties
        public object Value { get; set; }

        public RecognizationElementType Type { get; set; }
        #endregion Properties

        #region Constructors
        public RecognizationElement()
        {
        }
        #endregion Constructors
    }
}
