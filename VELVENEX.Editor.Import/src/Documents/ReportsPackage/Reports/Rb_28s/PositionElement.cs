using System.Xml.Linq;

namespace VELVENEX.Editor.Import.Budget.Documents.ReportsPackage.Reports.Rb_28s
{
    /// <summary>
    /// Shared base for report tree nodes; leaves return their own values and parents sum their
    /// children.
    /// </summary>
    public abstract class PositionElement
    {
        #region Settings

        /// <summary>
        /// Symbol paragrafu dochodu lub wydatku w Planach Finansowo-Realizacyjnych
        /// </summary>
        public string Symbol { get; set; }

        /// <summary>
        /// Nazwa zadania, imię i nazwisko lub inny textowy identyfikator 
        /// </summary>
        public string Name { get; set; }

        #endregion

        #region Functions

        /// <summary>
        /// The default renders nothing, so a subclass that does not override it adds no row.
        /// </summary>
        public virtual void RenderHTML(XElement mainTable)
        {
        }

        #endregion

        #region Events

        protected PositionElement()
        {
        }

        #endregion

        abstract public float GetSumPL();

        abstract public float GetSumZA();

        abstract public float GetSumWW();

        abstract public float GetSumZO();

        abstract public float GetSumLU();

        abstract public float GetSumZW();

        abstract public float GetSumWN();

        abstract public float GetSumRB();

        abstract public float GetSumWFS();

    }
}
