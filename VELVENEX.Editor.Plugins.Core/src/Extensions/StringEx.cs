using System.Windows.Forms;
using System;
using System.Linq;

namespace VELVENEX.Editor.Plugins.Core.Extensions
{
    internal static class StringEx
    {
        /// <summary>
        /// Metoda generuje nowy guid
        /// </summary>
        /// <returns></returns>
        public static string GenerateId()
        {
            return Guid.NewGuid().ToString().Replace("{", string.Empty).Replace("}", string.Empty).ToUpper().Trim();
        }
        /// <summary>
        /// Metoda zamienia ciąg znaków na wartość liczbową
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static int ToInt(string text)
        {
            try
            {
                if (!string.IsNullOrEmpty(text))
                    return System.Convert.ToInt32(text);
                return 0;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Metoda zamienia ciąg znaków na wartość logiczną
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool ToBool(string text)
        {
            try
            {
                return System.Convert.ToBoolean(text);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Metoda zwraca główne okno w bieżącej aplikacji
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static Form MainForm(this object c)
        {
            try
            {
                if (Application.OpenForms.Count > 0)
                {
                    var forms = Application.OpenForms.Cast<Form>();
                    foreach (var form in forms)
                        if (form.Name.ToLower().Contains("mainform"))
                            return form;
                    return forms.FirstOrDefault();
                }
            }
            catch { }
            return null;
        }
    }
}
