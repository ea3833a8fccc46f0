using Solmeren.Zipx.Package.RootElements.Common;
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    /// <summary>
    /// Dodaje atrybuty (tekst-dodany, tekst-skreslony) do pustych fragmentów,
    /// które są pomiędzy fragmentami ze zmianami o takich samych atrybutach.
    /// </summary>
    internal class AddAttributesToEmptyFragmentsOnTrackingChangesModeController : BaseXmlRepairController
    {
        #region Implementations of IXmlRepairController
        public AddAttributesToEmptyFragmentsOnTrackingChangesModeController(Action<string, object[]> onXmlGenerateProgressChanged)
            : base(onXmlGenerateProgressChanged)
        {
        }

        /// <summary>
        /// Dodaje atrybuty (tekst-dodany, tekst-skreslony) do pustych fragmentów,
        /// które są pomiędzy fragmentami ze zmianami o takich samych atrybutach.
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            // Snapshotting with ToList keeps the enumeration stable while attributes are added to
            // fragments.
            var fragments = xml.Descendants(NamespaceHelper.N("fragment")).ToList();
            fragments.ForEach(x =>
            {
                ThereIsEmptyFragmentBetweenTrackingChanges(x);
            });
            return xml;
        }
        #endregion Implementations of IXmlRepairController

        #region Private methods
        /// <summary>
        /// Sprawdza, czy znajduje się puste pole między fragmentami, które mają obecnie dodany jakiś atrybut
        /// lub były w przeszłości dodane lub usunięte.
        /// </summary>
        /// <param name="fragment"></param>
        /// <returns></returns>
        private bool ThereIsEmptyFragmentBetweenTrackingChanges(XElement fragment)
        {
            // Only blank, unmarked fragments qualify; a fragment that already carries either mark
            // is left as is.
            if (fragment.Value().IsNullOrWhiteSpace() && !fragment.HasAnyAttribute("tekst-dodany", "tekst-skreslony"))
            {
                var previousFragment = fragment.ElementPrevious();
                // Both neighbours must be marked fragments, but only the previous one's attributes
                // are copied. If they differ, for example added before and struck after, the gap
                // takes the previous one's mark.
                if (previousFragment.IsNotNull() && previousFragment.Name.LocalName == "fragment" &&
                    previousFragment.HasAnyAttribute("tekst-dodany", "tekst-skreslony"))
                {
                    var nextFragment = fragment.NextElement();
                    if (nextFragment.IsNotNull() && nextFragment.Name.LocalName == "fragment" &&
                        nextFragment.HasAnyAttribute("tekst-dodany", "tekst-skreslony"))
                    {
                        foreach (var previoustAttr in previousFragment.Attributes())
                        {
                            // Existing attributes win, so the fragment's own id or other values
                            // are never overwritten.
                            if (!fragment.HasAttribute(previoustAttr.Name.LocalName))
                            {
                                fragment.Add(new XAttribute(previoustAttr.Name, previoustAttr.Value));
                            }
                        }
                    }
                }
            }

            // Always returns false; callers get nothing from the result.
            return false;
        }
        #endregion Private methods
    }
}
