//------------------------------------------------------------------------------
// Strongly typed access to src/Properties/Resources.resx (the images are blank placeholders).
//------------------------------------------------------------------------------

namespace Solmeren.Zipx.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Solmeren.Zipx.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap nr
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("nr", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap nrl
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("nrl", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap orzel
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("orzel", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap tlo_art
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tlo_art", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap tlo_att
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tlo_att", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap tlo_blok
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tlo_blok", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap tlo_metryczka
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tlo_metryczka", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap tlo_now
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tlo_now", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap tlo_now_d
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tlo_now_d", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap tlo_now_u
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tlo_now_u", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap tlo_par
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tlo_par", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap tlo_pod
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tlo_pod", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap tlo_pre
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tlo_pre", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap tlo_txt
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tlo_txt", resourceCulture))); }
        }

        /// <summary>
        /// Arkusz stylów StyleSheet.css zapisywany obok podglądu HTML.
        /// </summary>
        internal static string stylesheet
        {
            get { return ResourceManager.GetString("stylesheet", resourceCulture); }
        }

        /// <summary>
        /// Domyślne opcje formatowania dokumentu (DocumentOptionsData zapisane jako XML).
        /// </summary>
        internal static string Default
        {
            get { return ResourceManager.GetString("Default", resourceCulture); }
        }
    }
}
