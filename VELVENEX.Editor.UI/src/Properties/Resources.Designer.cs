namespace VELVENEX.Editor.UI.Properties {
    /// <summary>
    ///   Klasa zasobu o ci≈õle okre≈õlonych typach, s≈Çu≈ºƒÖca do wyszukiwania lokalizowanych ciƒÖg√≥w znak√≥w itp.
    /// </summary>
    // Ta klasa zosta≈Ça wygenerowana automatycznie za pomocƒÖ narzƒôdzia StronglyTypedResourceBuilder
    // klasa za pomocƒÖ narzƒôdzia takiego jak ResGen lub Visual Studio.
    // Aby dodaƒá lub usunƒÖƒá element, nale≈ºy zmodyfikowaƒá plik .ResX, a nastƒôpnie ponownie uruchomiƒá narzƒôdzie ResGen
    // z opcjƒÖ /str lub ponownie utworzyƒá projekt programu Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystƒÖpienie ResourceManager u≈ºywane przez tƒô klasƒô.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VELVENEX.Editor.UI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   ZastƒÖp w≈Ça≈õciwo≈õƒá CurrentUICulture bie≈ºƒÖcego wƒÖtku dla wszystkich
        ///   przypadk√≥w przeszukiwania zasobu przy u≈ºyciu tej silnie typizowanej klasy zasobu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _16_change {
            get {
                object obj = ResourceManager.GetObject("16_change", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _32_change {
            get {
                object obj = ResourceManager.GetObject("32_change", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap A3 {
            get {
                object obj = ResourceManager.GetObject("A3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap A4 {
            get {
                object obj = ResourceManager.GetObject("A4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Accept16 {
            get {
                object obj = ResourceManager.GetObject("Accept16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Add16 {
            get {
                object obj = ResourceManager.GetObject("Add16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AddToLegalBasis16 {
            get {
                object obj = ResourceManager.GetObject("AddToLegalBasis16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AlignCenter_16x16 {
            get {
                object obj = ResourceManager.GetObject("AlignCenter_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AlignCenter_32x32 {
            get {
                object obj = ResourceManager.GetObject("AlignCenter_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AlignJustify_16x16 {
            get {
                object obj = ResourceManager.GetObject("AlignJustify_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AlignLeft_16x16 {
            get {
                object obj = ResourceManager.GetObject("AlignLeft_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AlignRight_16x16 {
            get {
                object obj = ResourceManager.GetObject("AlignRight_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ApplicationOptions {
            get {
                object obj = ResourceManager.GetObject("ApplicationOptions", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap apply_16x16 {
            get {
                object obj = ResourceManager.GetObject("apply_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap apply_32x32 {
            get {
                object obj = ResourceManager.GetObject("apply_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ApplyFormatting16 {
            get {
                object obj = ResourceManager.GetObject("ApplyFormatting16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ApplyFormatting32 {
            get {
                object obj = ResourceManager.GetObject("ApplyFormatting32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_down16 {
            get {
                object obj = ResourceManager.GetObject("arrow_down16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap arrow_up16 {
            get {
                object obj = ResourceManager.GetObject("arrow_up16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap article_16x16 {
            get {
                object obj = ResourceManager.GetObject("article_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap article_32x32 {
            get {
                object obj = ResourceManager.GetObject("article_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap artykul {
            get {
                object obj = ResourceManager.GetObject("artykul", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bestia16 {
            get {
                object obj = ResourceManager.GetObject("bestia16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bold {
            get {
                object obj = ResourceManager.GetObject("bold", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Bold_16x16 {
            get {
                object obj = ResourceManager.GetObject("Bold_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BorderBottom_16x16 {
            get {
                object obj = ResourceManager.GetObject("BorderBottom_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BorderInsideHorizontal_16x16 {
            get {
                object obj = ResourceManager.GetObject("BorderInsideHorizontal_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BorderInsideVertical_16x16 {
            get {
                object obj = ResourceManager.GetObject("BorderInsideVertical_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BorderLeft_16x16 {
            get {
                object obj = ResourceManager.GetObject("BorderLeft_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BorderNone_16x16 {
            get {
                object obj = ResourceManager.GetObject("BorderNone_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BorderRight_16x16 {
            get {
                object obj = ResourceManager.GetObject("BorderRight_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BordersAll_16x16 {
            get {
                object obj = ResourceManager.GetObject("BordersAll_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BordersInside_16x16 {
            get {
                object obj = ResourceManager.GetObject("BordersInside_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BordersOutside_16x16 {
            get {
                object obj = ResourceManager.GetObject("BordersOutside_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BordersOutside_32x32 {
            get {
                object obj = ResourceManager.GetObject("BordersOutside_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BorderTop_16x16 {
            get {
                object obj = ResourceManager.GetObject("BorderTop_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cancel_16x16 {
            get {
                object obj = ResourceManager.GetObject("cancel_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cancel_32x32 {
            get {
                object obj = ResourceManager.GetObject("cancel_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap capitalik {
            get {
                object obj = ResourceManager.GetObject("capitalik", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ChangeCase16x16 {
            get {
                object obj = ResourceManager.GetObject("ChangeCase16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ClearFormatting_16x16 {
            get {
                object obj = ResourceManager.GetObject("ClearFormatting_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ClearFormatting_32x32 {
            get {
                object obj = ResourceManager.GetObject("ClearFormatting_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CloseEdit16 {
            get {
                object obj = ResourceManager.GetObject("CloseEdit16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CloseEdit32 {
            get {
                object obj = ResourceManager.GetObject("CloseEdit32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap collections16 {
            get {
                object obj = ResourceManager.GetObject("collections16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Color_fontHS {
            get {
                object obj = ResourceManager.GetObject("Color_fontHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap colors_32x32 {
            get {
                object obj = ResourceManager.GetObject("colors_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Comments16 {
            get {
                object obj = ResourceManager.GetObject("Comments16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Comments32 {
            get {
                object obj = ResourceManager.GetObject("Comments32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Copy16 {
            get {
                object obj = ResourceManager.GetObject("Copy16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Cut16 {
            get {
                object obj = ResourceManager.GetObject("Cut16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap CyfraRzymska {
            get {
                object obj = ResourceManager.GetObject("CyfraRzymska", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cytowanie {
            get {
                object obj = ResourceManager.GetObject("cytowanie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap czesc {
            get {
                object obj = ResourceManager.GetObject("czesc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DB16 {
            get {
                object obj = ResourceManager.GetObject("DB16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap delete16 {
            get {
                object obj = ResourceManager.GetObject("delete16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DeleteAllComment16 {
            get {
                object obj = ResourceManager.GetObject("DeleteAllComment16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DeleteComment16 {
            get {
                object obj = ResourceManager.GetObject("DeleteComment16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DeleteComment32 {
            get {
                object obj = ResourceManager.GetObject("DeleteComment32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DocumentMetadata16 {
            get {
                object obj = ResourceManager.GetObject("DocumentMetadata16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DocumentMetadata32 {
            get {
                object obj = ResourceManager.GetObject("DocumentMetadata32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DocumentSettings16 {
            get {
                object obj = ResourceManager.GetObject("DocumentSettings16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DocumentSettings32 {
            get {
                object obj = ResourceManager.GetObject("DocumentSettings32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dodaj_16 {
            get {
                object obj = ResourceManager.GetObject("dodaj_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DraftView32 {
            get {
                object obj = ResourceManager.GetObject("DraftView32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dzial {
            get {
                object obj = ResourceManager.GetObject("dzial", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap edge16 {
            get {
                object obj = ResourceManager.GetObject("edge16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap edit16 {
            get {
                object obj = ResourceManager.GetObject("edit16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Edycja {
            get {
                object obj = ResourceManager.GetObject("Edycja", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Eq16 {
            get {
                object obj = ResourceManager.GetObject("Eq16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Eq32 {
            get {
                object obj = ResourceManager.GetObject("Eq32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Erase16 {
            get {
                object obj = ResourceManager.GetObject("Erase16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Error32 {
            get {
                object obj = ResourceManager.GetObject("Error32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportAsTemplate32 {
            get {
                object obj = ResourceManager.GetObject("ExportAsTemplate32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportSOLLALOR321 {
            get {
                object obj = ResourceManager.GetObject("ExportSOLLALOR321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportBip32 {
            get {
                object obj = ResourceManager.GetObject("ExportBip32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportNordaria32 {
            get {
                object obj = ResourceManager.GetObject("ExportNordaria32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportEpub32 {
            get {
                object obj = ResourceManager.GetObject("ExportEpub32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportHtml32 {
            get {
                object obj = ResourceManager.GetObject("ExportHtml32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportImages32 {
            get {
                object obj = ResourceManager.GetObject("ExportImages32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportMagic321 {
            get {
                object obj = ResourceManager.GetObject("ExportMagic321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportOdt32 {
            get {
                object obj = ResourceManager.GetObject("ExportOdt32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportPdf32 {
            get {
                object obj = ResourceManager.GetObject("ExportPdf32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportPowerPoint32 {
            get {
                object obj = ResourceManager.GetObject("ExportPowerPoint32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportRtf32 {
            get {
                object obj = ResourceManager.GetObject("ExportRtf32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportSwf32 {
            get {
                object obj = ResourceManager.GetObject("ExportSwf32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportUPE321 {
            get {
                object obj = ResourceManager.GetObject("ExportUPE321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportWord32 {
            get {
                object obj = ResourceManager.GetObject("ExportWord32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportWordDoc32 {
            get {
                object obj = ResourceManager.GetObject("ExportWordDoc32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportWordML32 {
            get {
                object obj = ResourceManager.GetObject("ExportWordML32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ExportXaml32 {
            get {
                object obj = ResourceManager.GetObject("ExportXaml32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Find16 {
            get {
                object obj = ResourceManager.GetObject("Find16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Font_32x32 {
            get {
                object obj = ResourceManager.GetObject("Font_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FontSizeDecrease_16x16 {
            get {
                object obj = ResourceManager.GetObject("FontSizeDecrease_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FontSizeDecrease_32x32 {
            get {
                object obj = ResourceManager.GetObject("FontSizeDecrease_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FontSizeIncrease_16x16 {
            get {
                object obj = ResourceManager.GetObject("FontSizeIncrease_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FontSizeIncrease_32x32 {
            get {
                object obj = ResourceManager.GetObject("FontSizeIncrease_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FormattingSettings16 {
            get {
                object obj = ResourceManager.GetObject("FormattingSettings16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FormattingSettings32 {
            get {
                object obj = ResourceManager.GetObject("FormattingSettings32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap import_excel_16x16 {
            get {
                object obj = ResourceManager.GetObject("import_excel_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap import_excel_32x32 {
            get {
                object obj = ResourceManager.GetObject("import_excel_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap import_word_16x16 {
            get {
                object obj = ResourceManager.GetObject("import_word_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap import_word_32x32 {
            get {
                object obj = ResourceManager.GetObject("import_word_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ImportBestia_32x32 {
            get {
                object obj = ResourceManager.GetObject("ImportBestia_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IndentDecrease_16x16 {
            get {
                object obj = ResourceManager.GetObject("IndentDecrease_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap IndentIncrease_16x16 {
            get {
                object obj = ResourceManager.GetObject("IndentIncrease_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap InfoSystem16 {
            get {
                object obj = ResourceManager.GetObject("InfoSystem16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap InfoSystem32 {
            get {
                object obj = ResourceManager.GetObject("InfoSystem32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap INsertColumnBreak {
            get {
                object obj = ResourceManager.GetObject("INsertColumnBreak", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap insertfooter_16x16 {
            get {
                object obj = ResourceManager.GetObject("insertfooter_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap insertfooter_32x32 {
            get {
                object obj = ResourceManager.GetObject("insertfooter_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap InsertImage {
            get {
                object obj = ResourceManager.GetObject("InsertImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap InsertImage16 {
            get {
                object obj = ResourceManager.GetObject("InsertImage16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap InsertPageBreak {
            get {
                object obj = ResourceManager.GetObject("InsertPageBreak", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap InsertResizeImage {
            get {
                object obj = ResourceManager.GetObject("InsertResizeImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap InsertSectionPageBreak {
            get {
                object obj = ResourceManager.GetObject("InsertSectionPageBreak", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap InsertTable_16x16 {
            get {
                object obj = ResourceManager.GetObject("InsertTable_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap InsertTable_32x32 {
            get {
                object obj = ResourceManager.GetObject("InsertTable_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ISAP16 {
            get {
                object obj = ResourceManager.GetObject("ISAP16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap italic {
            get {
                object obj = ResourceManager.GetObject("italic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Italic_16x16 {
            get {
                object obj = ResourceManager.GetObject("Italic_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap kolumnaWlewo {
            get {
                object obj = ResourceManager.GetObject("kolumnaWlewo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap kolumnaWprawo {
            get {
                object obj = ResourceManager.GetObject("kolumnaWprawo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ksiega {
            get {
                object obj = ResourceManager.GetObject("ksiega", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap link {
            get {
                object obj = ResourceManager.GetObject("link", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap link_sollalor {
            get {
                object obj = ResourceManager.GetObject("link_sollalor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap link16 {
            get {
                object obj = ResourceManager.GetObject("link16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap linkDoPodstawyprawnej {
            get {
                object obj = ResourceManager.GetObject("linkDoPodstawyprawnej", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ListBullets_16x16 {
            get {
                object obj = ResourceManager.GetObject("ListBullets_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ListNumbers_16x16 {
            get {
                object obj = ResourceManager.GetObject("ListNumbers_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap litera {
            get {
                object obj = ResourceManager.GetObject("litera", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MakroDefinicja16 {
            get {
                object obj = ResourceManager.GetObject("MakroDefinicja16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MarkAsDeleted {
            get {
                object obj = ResourceManager.GetObject("MarkAsDeleted", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MarkParagraphAsDeleted {
            get {
                object obj = ResourceManager.GetObject("MarkParagraphAsDeleted", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap modulKomunikacyjny16 {
            get {
                object obj = ResourceManager.GetObject("modulKomunikacyjny16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NewAmendment32 {
            get {
                object obj = ResourceManager.GetObject("NewAmendment32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NewComment16 {
            get {
                object obj = ResourceManager.GetObject("NewComment16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NewComment32 {
            get {
                object obj = ResourceManager.GetObject("NewComment32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap notes_off {
            get {
                object obj = ResourceManager.GetObject("notes_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap notes_on {
            get {
                object obj = ResourceManager.GetObject("notes_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap odbezpiecz16 {
            get {
                object obj = ResourceManager.GetObject("odbezpiecz16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap odbezpiecz32 {
            get {
                object obj = ResourceManager.GetObject("odbezpiecz32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap oddzial {
            get {
                object obj = ResourceManager.GetObject("oddzial", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Open16 {
            get {
                object obj = ResourceManager.GetObject("Open16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap operatingsystem_16x16 {
            get {
                object obj = ResourceManager.GetObject("operatingsystem_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap operatingsystem_32x32 {
            get {
                object obj = ResourceManager.GetObject("operatingsystem_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Options_Administrative {
            get {
                object obj = ResourceManager.GetObject("Options_Administrative", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Options_Bestia {
            get {
                object obj = ResourceManager.GetObject("Options_Bestia", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Options_Display {
            get {
                object obj = ResourceManager.GetObject("Options_Display", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Options_General {
            get {
                object obj = ResourceManager.GetObject("Options_General", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Options_General1 {
            get {
                object obj = ResourceManager.GetObject("Options_General1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap options_global {
            get {
                object obj = ResourceManager.GetObject("options_global", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap options_global_16 {
            get {
                object obj = ResourceManager.GetObject("options_global_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Options_Institution {
            get {
                object obj = ResourceManager.GetObject("Options_Institution", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Options_Proxy {
            get {
                object obj = ResourceManager.GetObject("Options_Proxy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Options_Registration {
            get {
                object obj = ResourceManager.GetObject("Options_Registration", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Options_Signature {
            get {
                object obj = ResourceManager.GetObject("Options_Signature", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Options_Wizja {
            get {
                object obj = ResourceManager.GetObject("Options_Wizja", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap organ {
            get {
                object obj = ResourceManager.GetObject("organ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap organ1 {
            get {
                object obj = ResourceManager.GetObject("organ1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Osr {
            get {
                object obj = ResourceManager.GetObject("Osr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Osr16 {
            get {
                object obj = ResourceManager.GetObject("Osr16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Page {
            get {
                object obj = ResourceManager.GetObject("Page", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PageBreaks {
            get {
                object obj = ResourceManager.GetObject("PageBreaks", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PageMargins_16x16 {
            get {
                object obj = ResourceManager.GetObject("PageMargins_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PageMargins_32x32 {
            get {
                object obj = ResourceManager.GetObject("PageMargins_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PageMarginsModerate {
            get {
                object obj = ResourceManager.GetObject("PageMarginsModerate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PageMarginsNarrow {
            get {
                object obj = ResourceManager.GetObject("PageMarginsNarrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PageMarginsNormal {
            get {
                object obj = ResourceManager.GetObject("PageMarginsNormal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PageMarginsStandard {
            get {
                object obj = ResourceManager.GetObject("PageMarginsStandard", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PageOrientation_32x32 {
            get {
                object obj = ResourceManager.GetObject("PageOrientation_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PageOrientation_Landscpe_32x32 {
            get {
                object obj = ResourceManager.GetObject("PageOrientation_Landscpe_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PageOrientation_Portait_32x32 {
            get {
                object obj = ResourceManager.GetObject("PageOrientation_Portait_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PaperSize_16x16 {
            get {
                object obj = ResourceManager.GetObject("PaperSize_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PaperSize_32x32 {
            get {
                object obj = ResourceManager.GetObject("PaperSize_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap paragraf {
            get {
                object obj = ResourceManager.GetObject("paragraf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Paste {
            get {
                object obj = ResourceManager.GetObject("Paste", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Paste32 {
            get {
                object obj = ResourceManager.GetObject("Paste32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PasteSpecial16 {
            get {
                object obj = ResourceManager.GetObject("PasteSpecial16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pausa2 {
            get {
                object obj = ResourceManager.GetObject("pausa2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PdfPreview16 {
            get {
                object obj = ResourceManager.GetObject("PdfPreview16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PdfPreview32 {
            get {
                object obj = ResourceManager.GetObject("PdfPreview32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PluginsListIcon {
            get {
                object obj = ResourceManager.GetObject("PluginsListIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap poczworne_tiret {
            get {
                object obj = ResourceManager.GetObject("poczworne_tiret", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap podpis {
            get {
                object obj = ResourceManager.GetObject("podpis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap podpis_element {
            get {
                object obj = ResourceManager.GetObject("podpis_element", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap podpis_usun {
            get {
                object obj = ResourceManager.GetObject("podpis_usun", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap podpisBezDaty {
            get {
                object obj = ResourceManager.GetObject("podpisBezDaty", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap podpisBezDaty16 {
            get {
                object obj = ResourceManager.GetObject("podpisBezDaty16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap podpisInfo {
            get {
                object obj = ResourceManager.GetObject("podpisInfo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap podpisInfoPdf {
            get {
                object obj = ResourceManager.GetObject("podpisInfoPdf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap podpisWeryfikuj {
            get {
                object obj = ResourceManager.GetObject("podpisWeryfikuj", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap podpisz {
            get {
                object obj = ResourceManager.GetObject("podpisz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap podpisz_wielokrotnie {
            get {
                object obj = ResourceManager.GetObject("podpisz_wielokrotnie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap podpisz_wielokrotnie16 {
            get {
                object obj = ResourceManager.GetObject("podpisz_wielokrotnie16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap podpisz16 {
            get {
                object obj = ResourceManager.GetObject("podpisz16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap podstawaPrawna_16 {
            get {
                object obj = ResourceManager.GetObject("podstawaPrawna_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap podwojne_tiret {
            get {
                object obj = ResourceManager.GetObject("podwojne_tiret", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pomoc16 {
            get {
                object obj = ResourceManager.GetObject("pomoc16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap popiatne_tiret {
            get {
                object obj = ResourceManager.GetObject("popiatne_tiret", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap potrojne_tiret {
            get {
                object obj = ResourceManager.GetObject("potrojne_tiret", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap preambula_16 {
            get {
                object obj = ResourceManager.GetObject("preambula_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PreviewJournalPosition {
            get {
                object obj = ResourceManager.GetObject("PreviewJournalPosition", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Print16 {
            get {
                object obj = ResourceManager.GetObject("Print16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Print32 {
            get {
                object obj = ResourceManager.GetObject("Print32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PrintPreview {
            get {
                object obj = ResourceManager.GetObject("PrintPreview", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PrintView32 {
            get {
                object obj = ResourceManager.GetObject("PrintView32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap przypis {
            get {
                object obj = ResourceManager.GetObject("przypis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap przypis_organu_16 {
            get {
                object obj = ResourceManager.GetObject("przypis_organu_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap punkt {
            get {
                object obj = ResourceManager.GetObject("punkt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RebuildLegalBasis16 {
            get {
                object obj = ResourceManager.GetObject("RebuildLegalBasis16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Redo16 {
            get {
                object obj = ResourceManager.GetObject("Redo16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Reject16 {
            get {
                object obj = ResourceManager.GetObject("Reject16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Renumerate16 {
            get {
                object obj = ResourceManager.GetObject("Renumerate16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Renumerate32 {
            get {
                object obj = ResourceManager.GetObject("Renumerate32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Replace16 {
            get {
                object obj = ResourceManager.GetObject("Replace16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap rozdzial {
            get {
                object obj = ResourceManager.GetObject("rozdzial", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RullerHorizontal32 {
            get {
                object obj = ResourceManager.GetObject("RullerHorizontal32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap RullerVertical32 {
            get {
                object obj = ResourceManager.GetObject("RullerVertical32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap save_16x16 {
            get {
                object obj = ResourceManager.GetObject("save_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap save_32x32 {
            get {
                object obj = ResourceManager.GetObject("save_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Save32 {
            get {
                object obj = ResourceManager.GetObject("Save32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap saveandclose_16x16 {
            get {
                object obj = ResourceManager.GetObject("saveandclose_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap saveandclose_32x32 {
            get {
                object obj = ResourceManager.GetObject("saveandclose_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SaveAndClose32 {
            get {
                object obj = ResourceManager.GetObject("SaveAndClose32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap saveas_16x16 {
            get {
                object obj = ResourceManager.GetObject("saveas_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap saveas_32x32 {
            get {
                object obj = ResourceManager.GetObject("saveas_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap savepagesetup_16x16 {
            get {
                object obj = ResourceManager.GetObject("savepagesetup_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap savepagesetup_32x32 {
            get {
                object obj = ResourceManager.GetObject("savepagesetup_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap scripts_32x32 {
            get {
                object obj = ResourceManager.GetObject("scripts_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _16x16_OK {
            get {
                object obj = ResourceManager.GetObject("16x16_OK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Select16 {
            get {
                object obj = ResourceManager.GetObject("Select16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ShowHidden_16x16 {
            get {
                object obj = ResourceManager.GetObject("ShowHidden_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SimpleView32 {
            get {
                object obj = ResourceManager.GetObject("SimpleView32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Sip16 {
            get {
                object obj = ResourceManager.GetObject("Sip16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SIP32 {
            get {
                object obj = ResourceManager.GetObject("SIP32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SpellCheck32 {
            get {
                object obj = ResourceManager.GetObject("SpellCheck32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap splinearea_16x16 {
            get {
                object obj = ResourceManager.GetObject("splinearea_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap splinearea_32x32 {
            get {
                object obj = ResourceManager.GetObject("splinearea_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap srodtytul {
            get {
                object obj = ResourceManager.GetObject("srodtytul", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Sub {
            get {
                object obj = ResourceManager.GetObject("Sub", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Subscript_16x16 {
            get {
                object obj = ResourceManager.GetObject("Subscript_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Sup {
            get {
                object obj = ResourceManager.GetObject("Sup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Superscript_16x16 {
            get {
                object obj = ResourceManager.GetObject("Superscript_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SwitchView_Done {
            get {
                object obj = ResourceManager.GetObject("SwitchView_Done", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SwitchView_Done_Hover {
            get {
                object obj = ResourceManager.GetObject("SwitchView_Done_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SwitchView_Edit {
            get {
                object obj = ResourceManager.GetObject("SwitchView_Edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SwitchView_Edit_Hover {
            get {
                object obj = ResourceManager.GetObject("SwitchView_Edit_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap symbol {
            get {
                object obj = ResourceManager.GetObject("symbol", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap symbol16 {
            get {
                object obj = ResourceManager.GetObject("symbol16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableAlign_BottomCenter {
            get {
                object obj = ResourceManager.GetObject("TableAlign_BottomCenter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableAlign_BottomLeft {
            get {
                object obj = ResourceManager.GetObject("TableAlign_BottomLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableAlign_BottomRight {
            get {
                object obj = ResourceManager.GetObject("TableAlign_BottomRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableAlign_MiddleCenter {
            get {
                object obj = ResourceManager.GetObject("TableAlign_MiddleCenter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableAlign_MiddleLeft {
            get {
                object obj = ResourceManager.GetObject("TableAlign_MiddleLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableAlign_MiddleRight {
            get {
                object obj = ResourceManager.GetObject("TableAlign_MiddleRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableAlign_TopCenter {
            get {
                object obj = ResourceManager.GetObject("TableAlign_TopCenter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableAlign_TopLeft {
            get {
                object obj = ResourceManager.GetObject("TableAlign_TopLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableAlign_TopRight {
            get {
                object obj = ResourceManager.GetObject("TableAlign_TopRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableAutoFitContent16 {
            get {
                object obj = ResourceManager.GetObject("TableAutoFitContent16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableAutoFitFixed16 {
            get {
                object obj = ResourceManager.GetObject("TableAutoFitFixed16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableAutoFitNumericData32 {
            get {
                object obj = ResourceManager.GetObject("TableAutoFitNumericData32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableAutoFitWindow16 {
            get {
                object obj = ResourceManager.GetObject("TableAutoFitWindow16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableAutoWidth32 {
            get {
                object obj = ResourceManager.GetObject("TableAutoWidth32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableAutoWitdhAll32 {
            get {
                object obj = ResourceManager.GetObject("TableAutoWitdhAll32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableBackground32 {
            get {
                object obj = ResourceManager.GetObject("TableBackground32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableBreak32 {
            get {
                object obj = ResourceManager.GetObject("TableBreak32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableDelete32 {
            get {
                object obj = ResourceManager.GetObject("TableDelete32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableGrid {
            get {
                object obj = ResourceManager.GetObject("TableGrid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableInsertRow_Down32 {
            get {
                object obj = ResourceManager.GetObject("TableInsertRow_Down32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableInsertRow_Left32 {
            get {
                object obj = ResourceManager.GetObject("TableInsertRow_Left32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableInsertRow_Right32 {
            get {
                object obj = ResourceManager.GetObject("TableInsertRow_Right32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableInsertRow_Up32 {
            get {
                object obj = ResourceManager.GetObject("TableInsertRow_Up32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableInsertRows32 {
            get {
                object obj = ResourceManager.GetObject("TableInsertRows32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableMergeCells32 {
            get {
                object obj = ResourceManager.GetObject("TableMergeCells32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableProperties {
            get {
                object obj = ResourceManager.GetObject("TableProperties", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableRemoveCells16 {
            get {
                object obj = ResourceManager.GetObject("TableRemoveCells16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableRemoveColumn16 {
            get {
                object obj = ResourceManager.GetObject("TableRemoveColumn16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableRemoveRow16 {
            get {
                object obj = ResourceManager.GetObject("TableRemoveRow16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableRemoveTable16 {
            get {
                object obj = ResourceManager.GetObject("TableRemoveTable16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableRemoveTable161 {
            get {
                object obj = ResourceManager.GetObject("TableRemoveTable161", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableSelect32 {
            get {
                object obj = ResourceManager.GetObject("TableSelect32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableSelectAll16 {
            get {
                object obj = ResourceManager.GetObject("TableSelectAll16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableSelectCell16 {
            get {
                object obj = ResourceManager.GetObject("TableSelectCell16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableSelectColumn16 {
            get {
                object obj = ResourceManager.GetObject("TableSelectColumn16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableSelectRow16 {
            get {
                object obj = ResourceManager.GetObject("TableSelectRow16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TableUnMergeCells32 {
            get {
                object obj = ResourceManager.GetObject("TableUnMergeCells32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tabs {
            get {
                object obj = ResourceManager.GetObject("tabs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tags16 {
            get {
                object obj = ResourceManager.GetObject("tags16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon Templates {
            get {
                object obj = ResourceManager.GetObject("Templates", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tiret {
            get {
                object obj = ResourceManager.GetObject("tiret", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TopSollalor {
            get {
                object obj = ResourceManager.GetObject("TopSollalor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TopSollalor_Hover {
            get {
                object obj = ResourceManager.GetObject("TopSollalor_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TopJournal {
            get {
                object obj = ResourceManager.GetObject("TopJournal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TopJournal_Hover {
            get {
                object obj = ResourceManager.GetObject("TopJournal_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TopMetric {
            get {
                object obj = ResourceManager.GetObject("TopMetric", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TopMetric_Hover {
            get {
                object obj = ResourceManager.GetObject("TopMetric_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TopPanel {
            get {
                object obj = ResourceManager.GetObject("TopPanel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TopSettings {
            get {
                object obj = ResourceManager.GetObject("TopSettings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TopSettings_Hover {
            get {
                object obj = ResourceManager.GetObject("TopSettings_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap trackingchangesreport_16x16 {
            get {
                object obj = ResourceManager.GetObject("trackingchangesreport_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap trackingchangesreport_32x32 {
            get {
                object obj = ResourceManager.GetObject("trackingchangesreport_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap twspacja16 {
            get {
                object obj = ResourceManager.GetObject("twspacja16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tytul {
            get {
                object obj = ResourceManager.GetObject("tytul", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap underline {
            get {
                object obj = ResourceManager.GetObject("underline", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Underline_16x16 {
            get {
                object obj = ResourceManager.GetObject("Underline_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Undo16 {
            get {
                object obj = ResourceManager.GetObject("Undo16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap UnMarkAsDeleted {
            get {
                object obj = ResourceManager.GetObject("UnMarkAsDeleted", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap UserMargins {
            get {
                object obj = ResourceManager.GetObject("UserMargins", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ustep {
            get {
                object obj = ResourceManager.GetObject("ustep", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap UsunBlokade {
            get {
                object obj = ResourceManager.GetObject("UsunBlokade", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap uzasadnienie {
            get {
                object obj = ResourceManager.GetObject("uzasadnienie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap uzasadnienie_16 {
            get {
                object obj = ResourceManager.GetObject("uzasadnienie_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap uzasadnienie_binarne16 {
            get {
                object obj = ResourceManager.GetObject("uzasadnienie_binarne16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap UzupelnijDate_i_Numer {
            get {
                object obj = ResourceManager.GetObject("UzupelnijDate_i_Numer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap version_16x16 {
            get {
                object obj = ResourceManager.GetObject("version_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap version_32x32 {
            get {
                object obj = ResourceManager.GetObject("version_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ViewComments16 {
            get {
                object obj = ResourceManager.GetObject("ViewComments16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ViewComments32 {
            get {
                object obj = ResourceManager.GetObject("ViewComments32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap word16 {
            get {
                object obj = ResourceManager.GetObject("word16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WyspaBinarna {
            get {
                object obj = ResourceManager.GetObject("WyspaBinarna", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WyspaExcel {
            get {
                object obj = ResourceManager.GetObject("WyspaExcel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap WyspaTekstowa {
            get {
                object obj = ResourceManager.GetObject("WyspaTekstowa", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap xml_16 {
            get {
                object obj = ResourceManager.GetObject("xml_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zabezpiecz16 {
            get {
                object obj = ResourceManager.GetObject("zabezpiecz16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zabezpiecz32 {
            get {
                object obj = ResourceManager.GetObject("zabezpiecz32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zablokuj {
            get {
                object obj = ResourceManager.GetObject("zablokuj", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zalacznik {
            get {
                object obj = ResourceManager.GetObject("zalacznik", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zalacznik_metryka {
            get {
                object obj = ResourceManager.GetObject("zalacznik_metryka", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zalacznik_opisowy {
            get {
                object obj = ResourceManager.GetObject("zalacznik_opisowy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zalacznik_opisowy_excel {
            get {
                object obj = ResourceManager.GetObject("zalacznik_opisowy_excel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zalacznik_opisowy16 {
            get {
                object obj = ResourceManager.GetObject("zalacznik_opisowy16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zalacznik_przenumeruj {
            get {
                object obj = ResourceManager.GetObject("zalacznik_przenumeruj", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zalacznik_zipx16 {
            get {
                object obj = ResourceManager.GetObject("zalacznik_zipx16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zalacznik_zipx32 {
            get {
                object obj = ResourceManager.GetObject("zalacznik_zipx32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zalacznik16 {
            get {
                object obj = ResourceManager.GetObject("zalacznik16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zalacznikBinarny {
            get {
                object obj = ResourceManager.GetObject("zalacznikBinarny", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zalacznikBinarny16 {
            get {
                object obj = ResourceManager.GetObject("zalacznikBinarny16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zalaczniki {
            get {
                object obj = ResourceManager.GetObject("zalaczniki", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zalaczniki_binarne {
            get {
                object obj = ResourceManager.GetObject("zalaczniki_binarne", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ZipxFile {
            get {
                object obj = ResourceManager.GetObject("ZipxFile", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ZoomIn32 {
            get {
                object obj = ResourceManager.GetObject("ZoomIn32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ZoomOut32 {
            get {
                object obj = ResourceManager.GetObject("ZoomOut32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ztp16 {
            get {
                object obj = ResourceManager.GetObject("ztp16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zas√≥b typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ztp32 {
            get {
                object obj = ResourceManager.GetObject("ztp32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
