/*
 * Renders an HtmlGenericControl to its markup string: the control writes itself through an
 * HtmlTextWriter into a StringWriter, and the text collected there is returned.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.IO;

namespace Solmeren.CommonClasses.Extensions
{
    public static class HTMLGenericControlExtension
    {
        public static string RenderHtmlString(this HtmlGenericControl htmlControl)
        {
            string result = string.Empty;
            //Render html string...
            using (StringWriter sw = new StringWriter())
            {
                HtmlTextWriter htw = new HtmlTextWriter(sw);
                htmlControl.RenderControl(htw);
                result = sw.ToString();
                htw.Close();
            }
            return result;
        }
    }
}
