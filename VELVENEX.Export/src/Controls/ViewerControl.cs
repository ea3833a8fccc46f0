/*
 * Windows Forms control that shows XPS or XAML documents by hosting the WPF XPSViewerControl in an
 * ElementHost, and exposes it through IBrowserControl. Each load discards the previous WPF viewer
 * and creates a new one, subscribing again to its page and link events. This control re-raises
 * those events to its own subscribers with the original sender. Every navigation, zoom and print
 * command is passed to the current viewer and does nothing while none exists, so callers may
 * invoke them before any file is loaded.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.API.Native;

using Solmeren.Common.Interfeces;
using Solmeren.Common;
using Solmeren.CommonClasses;

namespace VELVENEX.Export.Controls
{
    public partial class ViewerControl : UserControl, IBrowserControl
    {
        #region Constructor & Dispose constructor

        /// <summary>
        /// Only the designer layout is created here; the WPF viewer does not exist until LoadFile
        /// or ReloadFile runs, so XpsViewer stays null until then.
        /// </summary>
        public ViewerControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Kontrola podglądu dokumentu XPS
        /// </summary>
        protected XPSViewerControl XpsViewer
        {
            // Null before the first load and after ClearViewer; it is set only by
            // InitializeViewer.
            get;
            private set;
        }

        /// <summary>
        /// Kolor tła podglądania dokumentu
        /// </summary>
        public Color DocumentBackground
        {
            // Without a viewer the getter reports LightGray and the setter has no effect.
            get
            {
                if (XpsViewer.IsNotNull())
                {
                    return XpsViewer.DocumentBackground;
                }

                return Color.LightGray;
            }
            set
            {
                if (XpsViewer.IsNotNull())
                {
                    XpsViewer.DocumentBackground = value;
                }
            }
        }

        /// <summary>
        /// Podglądana strona dokumentu XPS jest pusta
        /// </summary>
        public bool IsBlank
        {
            get
            {
                // True when no viewer exists, or when the viewer holds neither an XPS package nor
                // a XAML FixedDocument.
                return !XpsViewer.IsNotNull() || (XpsViewer.Document.IsNull() && XpsViewer.FDocument.IsNull());
            }
        }

        /// <summary>
        /// Ścieżka do aktualnie podglądanego dokumentu XPS
        /// </summary>
        public string FilePath
        {
            // Set by LoadFile after the document has been handed to the viewer, and read back by
            // ReloadFile; ClearViewer leaves it unchanged.
            get;
            private set;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// The new viewer's events are subscribed before it is attached to the host, so the
        /// PageChanged raised during LoadDocument already reaches this control.
        /// </summary>
        private void InitializeViewer()
        {
            XpsViewer = new XPSViewerControl();
            XpsViewer.LinkClicked += new System.EventHandler<EventArgs<LinkClickedArgs>>(XpsViewer_LinkClicked);
            XpsViewer.PageChanged += new System.EventHandler<EventArgs<System.Windows.Controls.Primitives.DocumentPageView[]>>(XpsViewer_PageChanged);
            wpfHostControl.Child = XpsViewer;
        }

        #endregion

        #region Public Functions

        public void ClearViewer()
        {
            // Errors from closing are swallowed, so the viewer is always detached and released,
            // leaving the control ready for InitializeViewer.
            if (XpsViewer.IsNotNull())
            {
                try
                {
                    XpsViewer.CloseDocument();
                }
                catch
                { }
                wpfHostControl.Child = null;
                XpsViewer = null;
            }
        } 

        #endregion

        #region IBrowserControl Members

        /// <summary>
        /// Explicit interface implementation that maps IBrowserControl.Enabled onto the control's
        /// own Enabled property.
        /// </summary>
        bool IBrowserControl.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        /// <summary>
        /// Zmiana strony dokumentu XPS
        /// </summary>
        public event System.EventHandler<EventArgs<System.Windows.Controls.Primitives.DocumentPageView[]>> PageChanged;
        /// <summary>
        /// Re-raises the WPF viewer's page change unchanged; the sender is the inner
        /// DocumentViewer, not this control.
        /// </summary>
        private void XpsViewer_PageChanged(object sender, EventArgs<System.Windows.Controls.Primitives.DocumentPageView[]> e)
        {
            if (PageChanged.IsNotNull())
            {
                PageChanged(sender, e);
            }
        }

        /// <summary>
        /// Kliknięcie linka
        /// </summary>
        public event System.EventHandler<EventArgs<LinkClickedArgs>> LinkClicked;
        /// <summary>
        /// Link clicks are forwarded with the clicked Glyphs element as sender and the classified
        /// link in the arguments.
        /// </summary>
        private void XpsViewer_LinkClicked(object sender, EventArgs<LinkClickedArgs> e)
        {
            if (LinkClicked.IsNotNull())
            {
                LinkClicked(sender, e);
            }
        }

        /// <summary>
        /// Metoda powoduje zamknięcie podglądanego dokumentu.
        /// </summary>
        public void CloseFile()
        {
            // Unlike ClearViewer, this keeps the viewer instance attached, so later commands still
            // reach it.
            if (XpsViewer.IsNotNull())
            {
                XpsViewer.CloseDocument();
            }
        }

        /// <summary>
        /// Metoda powoduje otwarcie dokumentu wskazanego argumentem.
        /// </summary>
        /// <param name="path">Ścieżka do dokumentu przeznaczonego do otwarcia</param>
        public void LoadFile(string path)
        {
            // Czyszczenie przeglądarki
            ClearViewer();
            // Inicjowanie przeglądarki
            InitializeViewer();
            // Otwieranie dokumentu
            XpsViewer.LoadDocument(path);
            // Zapamiętanie ścieżki pliku
            FilePath = path;
        }

        /// <summary>
        /// Ponowne załadowanie dokumentu na ścieżce z FilePath
        /// </summary>
        public void ReloadFile()
        {
            // Reloads only when a path was remembered and the file still exists; the viewer is
            // rebuilt exactly as in LoadFile, and FilePath stays as it was.
            if (!String.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
            {
                // Czyszczenie przeglądarki
                ClearViewer();
                // Inicjowanie przeglądarki
                InitializeViewer();
                // Otwieranie dokumentu
                XpsViewer.LoadDocument(FilePath);

            }
        }


        /// <summary>
        /// Metoda powoduje przejście do wskazanej strony dokumentu.
        /// </summary>
        /// <param name="pageNumber">Numer strony która ma być wyświetlona</param>
        public void GoToPage(int pageNumber)
        {
            if (XpsViewer.IsNotNull())
            {
                // Numbers outside the document are clamped by the viewer to the first or last
                // page.
                XpsViewer.GoToPage(pageNumber);
            }
        }

        /// <summary>
        /// Metoda powoduje przejście do następnej strony w dokumencie.
        /// </summary>
        public void NextPage()
        {
            if (XpsViewer.IsNotNull())
            {
                XpsViewer.NextPage();
            }
        }

        /// <summary>
        /// Metoda powoduje przejście do poprzedniej strony w dokumencie.        
        /// </summary>
        public void PreviousPage()
        {
            if (XpsViewer.IsNotNull())
            {
                XpsViewer.PreviousPage();
            }
        }

        /// <summary>
        /// Metoda powoduje wyświetlenie okna drukowania w formie Dialogu.
        /// </summary>
        public void Print()
        {
            if (XpsViewer.IsNotNull())
            {
                XpsViewer.Print();
            }
        }

        /// <summary>
        /// Metoda zwraca wartość prawda/fałsz – czy istnieje możliwość przejścia na poprzednią stronę w dokumencie.
        /// </summary>
        public bool CanPrevious
        {
            get
            {
                if (XpsViewer.IsNotNull())
                {
                    // MasterPageNumber 0 means no page is shown and 1 means the first page, so in
                    // both cases there is no previous page.
                    if (XpsViewer.viewer.MasterPageNumber == 0 || XpsViewer.viewer.MasterPageNumber == 1)
                    {
                        return false;
                    };
                }
                return true;
            }
        }

        /// <summary>
        /// Metoda zwraca wartość prawda/fałsz – czy istnieje możliwość przejścia na kolejną stronę w dokumencie.
        /// </summary>
        public bool CanNext
        {
            get
            {
                if (XpsViewer.IsNotNull())
                {
                    // Forward movement is blocked when no page is shown or the current page equals
                    // PageCount, for example page 5 of 5.
                    if (XpsViewer.viewer.MasterPageNumber == 0 || XpsViewer.viewer.MasterPageNumber == XpsViewer.PageCount)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Ukrycie paska narzędzi podglądu strony dokumentu
        /// </summary>
        public void HideToolbars()
        {
            if (XpsViewer.IsNotNull())
            {
                XpsViewer.HideToolbars();
            }
        }

        /// <summary>
        /// Metoda USTAWIA wartość procentową pomniejszenia obrazu
        /// </summary>
        /// <param name="zoom">jeżeli wartość argumentu jest == 0 to nie ma zmiany ustawień procentowych</param>
        public void SetZoom(int zoom)
        {
            if (XpsViewer.IsNotNull())
            {
                // Values of zero or below are ignored by the viewer, which keeps the current zoom.
                XpsViewer.SetZoom(zoom);
            }
        }

        /// <summary>
        /// Pokazanie paska zawierającego narzędzia wyszukiwania tekstu w dokumencie.
        /// </summary>
        public void ShowFindToolbar()
        {
            if (XpsViewer.IsNotNull())
            {
                XpsViewer.ShowFindToolbar();
            }
        }

        /// <summary>
        /// Dopasowanie powiększenia strony do wysokości okna podglądu.
        /// </summary>
        public void FitToHeight()
        {
            if (XpsViewer.IsNotNull())
            {
                XpsViewer.FitToHeight();
            }
        }

        /// <summary>
        /// Metoda powoduje modyfikację wskaźnika powiększenia strony tak, 
        /// aby w oknie podglądu mieściła się jedna strona.
        /// </summary>
        public void FitToOnePage()
        {
            if (XpsViewer.IsNotNull())
            {
                XpsViewer.FitToOnePage();
            }
        }

        /// <summary>
        /// Metoda powoduje modyfikację wskaźnika powiększenia strony tak,
        /// aby w oknie podglądu mieściły się dwie strony.
        /// </summary>
        public void FitToTwoPage()
        {
            if (XpsViewer.IsNotNull())
            {
                XpsViewer.FitToTwoPage();
            }
        }

        /// <summary>
        /// Dopasowanie powiększenia strony do szerokości okna podglądu.
        /// </summary>
        public void FitToWidth()
        {
            if (XpsViewer.IsNotNull())
            {
                XpsViewer.FitToWidth();
            }
        }
      
        /// <summary>
        /// Metoda należy do interfejsu IBrowserControl i powoduje otwarcie wskazanego dokumentu.
        /// </summary>
        /// <param name="url">Argument url jest ścieżką dostępu / lokalizacją  pliku do i przeglądania.</param>
        public void Navigate(string url)
        {
            // IBrowserControl navigation treats the url as a local file path and loads it the same
            // way as LoadFile.
            LoadFile(url);
        }

        #endregion

    }
}
