/*
 * WPF control that wraps a DocumentViewer to display either an XPS package or a loose XAML
 * FixedDocument, and reports page changes and link clicks through internal events. LoadDocument
 * picks the format by file extension and keeps the opened document in Document or FDocument, so it
 * can later be closed or printed; it raises PageChanged once the document is shown. Mouse movement
 * records the element under the cursor. On mouse release, if that element is a Glyphs run with a
 * NavigateUri, the link is classified as a web address, an act id or a file next to the loaded
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using System.Windows.Markup;
using System.Windows.Xps.Packaging;
using System.Drawing;

using System.Runtime;
using System.Xml.Linq;

using Solmeren.Common.Interfeces;
using Solmeren.Common;
using Solmeren.CommonClasses;



namespace VELVENEX.Export.Controls
{
    #region public struct LinkClickedArgs
    /// <summary>
    /// Argumenty akcji kliknięcia Link-u
    /// </summary>
    public struct LinkClickedArgs
    {
        /// <summary>
        /// Adres do którego wskazuje Link
        /// </summary>
        public string Uri { get; set; }
        /// <summary>
        /// Typ rozpoznaneg Link-u
        /// </summary>
        public LinkType Type { get; set; }
    } 
    #endregion

    /// <summary>
    /// Interaction logic for XPSViewerControl.xaml
    /// </summary>
    public partial class XPSViewerControl : UserControl
    {
        #region Constructor

        /// <summary>
        /// Every change of the viewer's visible page views is turned into PageChanged through
        /// DoPageChanged.
        /// </summary>
        public XPSViewerControl()
        {
            InitializeComponent();

            // Inicjalizacja zdarzenia zmiany strony dokumentu
            viewer.PageViewsChanged += new EventHandler(viewer_PageViewsChanged);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Dokument załadowany z pliku XAML
        /// </summary>
        internal FixedDocument FDocument
        {
            // Set only for XAML files; it stays null for XPS, where Document is used instead.
            get;
            private set;
        }

        /// <summary>
        /// Dokumment XPS
        /// </summary>
        internal XpsDocument Document
        {
            // Holds the opened XPS package, which keeps the file open for reading until
            // CloseDocument closes it.
            get;
            private set;
        }

        /// <summary>
        /// Element znajdujący się pod kursorem myszki
        /// </summary>
        internal Object CurrentObject
        {
            // Updated on every mouse move that has a non-null source, and read on mouse release to
            // find the clicked link.
            get;
            private set;
        }

        /// <summary>
        /// Ścieżka pliku XPS
        /// </summary>
        internal string FilePath
        {
            // Set only after a successful load; it is the base directory for resolving relative
            // links.
            get;
            private set;
        }

        #endregion

        #region Events

        /// <summary>
        /// Kliknięcie linka
        /// </summary>
        internal event System.EventHandler<EventArgs<LinkClickedArgs>> LinkClicked;

        /// <summary>
        /// Zmiana strony
        /// </summary>
        internal event System.EventHandler<EventArgs<System.Windows.Controls.Primitives.DocumentPageView[]>> PageChanged;

        #endregion

        #region Internal Functions

        /// <summary>
        /// Ilość stron w dokumencie
        /// </summary>
        internal int PageCount        
        { 
            get
            {
                return viewer.PageCount;
            }
        }

        /// <summary>
        /// Czy możliwe przejście do poprzedniej strony
        /// </summary>
        internal bool CanPrevious          
        { 
            get
            {
                return viewer.CanGoToPreviousPage;
            }
        }

        /// <summary>
        /// Czy możliwe przejście do następnej strony
        /// </summary>
        internal bool CanNext         
        { 
            get
            {
                return viewer.CanGoToNextPage;
            }
        }

        /// <summary>
        /// Kolor tła
        /// </summary>
        internal System.Drawing.Color DocumentBackground
        {
            get
            {
                System.Drawing.ColorConverter converter = new System.Drawing.ColorConverter();
                // The brush's text form is parsed back into a System.Drawing color; for a
                // SolidColorBrush this is an ARGB hex string such as "#FFD3D3D3". The setter
                // builds the brush from the same four ARGB components.
                return (System.Drawing.Color)converter.ConvertFromString(viewer.Background.ToString());
            }
            set
            {
                viewer.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(value.A,value.R,value.G,value.B));
            }
        }

        private void viewer_PageViewsChanged(object sender, EventArgs e)
        {
            DoPageChanged();
        }

        internal void DoPageChanged()
        {
            if (PageChanged.IsNotNull())
            {
                // The sender is the DocumentViewer, and the arguments carry an array snapshot of
                // the page views visible at this moment.
                PageChanged(viewer, new EventArgs<System.Windows.Controls.Primitives.DocumentPageView[]>(viewer.PageViews.ToArray()));
            }
        }

        /// <summary>
        /// Skok do konkretnej strony dokumentu
        /// </summary>
        /// <param name="pageNumber">Numer strony</param>
        internal void GoToPage(int pageNumber)
        {
            // Clamps the requested page: with 10 pages, 15 goes to the last page and 0 or -3 go to
            // the first. Only numbers from 1 to PageCount are checked with CanGoToPage.
            if (pageNumber > viewer.PageCount)
            {
                viewer.LastPage();
                return;
            }
            else if (pageNumber < 1)
            {
                viewer.FirstPage();
                return;
            }
            if (viewer.CanGoToPage(pageNumber))
            {
                viewer.GoToPage(pageNumber);
            }

        }

        #endregion

        #region Load Documnet

        /// <summary>
        /// Załadowanie dokumentu
        /// </summary>
        /// <param name="path">Ścieżka do dokumentu XPS</param>
        internal void LoadDocument(string path)
        {
            // A missing file, or an extension other than xps or xaml, leaves the current document
            // in place and raises nothing.
            if (File.Exists(path))
            {
                //pobranie rozszeżenia dokumentu
                string fileExtension = Path.GetExtension(path).ToLower().Remove(".").Trim();
                // The extension is compared in lower case, so "A.XPS" loads as XPS.
                if (fileExtension == "xps" )
                {
                    //załadowanie dokumetnu XPS

                    Document = new XpsDocument(path, FileAccess.Read);
                    // The fixed document sequence is read from the package while the package stays
                    // open; Document keeps it so CloseDocument can release the file.
                    viewer.Document = Document.GetFixedDocumentSequence();
                    // Layout is updated first so that the page views passed to DoPageChanged
                    // belong to the new document.
                    viewer.UpdateLayout();
                    viewer.Focus();
                    //zmiana strony
                    DoPageChanged();

                    FilePath = path;
                }
                else if (fileExtension == "xaml")
                {
                    //załadowanie dokumentu XAML

                    // pobranie lokalizacji plików obrazów i fontów
                    string resourcesPath = new Uri(Path.GetDirectoryName(path)).ToString();
                    if (!resourcesPath.EndsWith("/")) resourcesPath += "/";

                    // pobranie struktury dokumenu w formie pliku XML
                    XElement xamlRoot = XElement.Load(path);

                    // zmiana ścieżek fotów i obrazów na bezwzględne
                    var images = from xe in xamlRoot.DescendantsAndSelf()
                                 where xe.Name.LocalName == "ImageBrush"
                                        && xe.Attribute("ImageSource") != null
                                        && !xe.Attribute("ImageSource").Value().Contains(resourcesPath)
                                 select xe.Attribute("ImageSource");
                    // Attributes that already contain the prefix are skipped, so loading the same
                    // file again does not prefix them twice.
                    foreach (var image in images)
                    {
                        image.Value = resourcesPath + image.Value;
                    }
                    var fonts = from xe in xamlRoot.DescendantsAndSelf()
                                where xe.Attribute("FontUri") != null
                                        && !xe.Attribute("FontUri").Value().Contains(resourcesPath)
                                select xe.Attribute("FontUri");
                    // Every element with a FontUri attribute is rewritten the same way, whatever
                    // its element name.
                    foreach (var font in fonts)
                    {
                        font.Value = resourcesPath + font.Value;
                    }
                    //zapisanie zmian w pliku
                    xamlRoot.Save(path);

                    // załadowanie pliku XAML jako obiektu FixedDocument do późniejszego wykorzystania np. wysyłania na drukarkę
                    using (FileStream stream = new FileStream(path, FileMode.Open))
                    {
                        // The rewritten file is read back from disk; the cast yields null when the
                        // root is not a FixedDocument, and then nothing is displayed.
                        FDocument = XamlReader.Load(stream) as FixedDocument;
                    }

                    // załadowanie pliku XAML do Viewera
                    if (FDocument.IsNotNull())
                    {
                        viewer.Document = FDocument;
                        viewer.UpdateLayout();
                        viewer.Focus();
                        //zmiana strony
                        DoPageChanged();

                        FilePath = path;
                    }


                }
            }
        }

        #endregion

        #region Close Document

        /// <summary>
        /// Zamykanie dokumentu XPS
        /// </summary>
        internal void CloseDocument()
        {
            try
            {
                // Closing the package releases the file handle, and both references are cleared,
                // so IsBlank in the hosting control reports true afterwards.
                if (Document.IsNotNull())
                {
                    Document.Close();
                    Document = null;
                }
                if (FDocument.IsNotNull())
                {
                    FDocument = null;
                }
                viewer.Document = null;
            }
            catch
            { }
        }

        #endregion

        #region Viewer Events

        /// <summary>
        /// A page change is reported on every mouse release, and then a link is looked for on the
        /// element under the cursor.
        /// </summary>
        private void viewer_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                //zmiana strony
                DoPageChanged();

                // zdarzenia linków
                if (CurrentObject.IsNotNull() && CurrentObject is Glyphs)
                {
                    Glyphs glyph = CurrentObject as Glyphs;
                    var navUri = glyph.GetValue(FixedPage.NavigateUriProperty);
                    if (navUri.IsNotNull())
                    {
                        var klink = navUri as Uri;
                        if (klink.IsNotNull() && !String.IsNullOrEmpty(klink.OriginalString))
                        {
                            if (klink.OriginalString.Contains("http://") || klink.OriginalString.Contains("https://"))
                            {
                                if (LinkClicked.IsNotNull())
                                {
                                    LinkClicked(glyph, new EventArgs<LinkClickedArgs>(new LinkClickedArgs()
                                    {
                                        Type = LinkType.Url,
                                        Uri = klink.OriginalString
                                    }));
                                }
                            }
                            else if (klink.OriginalString.Contains("ID_AKTU_"))
                            {
                                if (LinkClicked.IsNotNull())
                                {
                                    LinkClicked(glyph, new EventArgs<LinkClickedArgs>(new LinkClickedArgs()
                                    {
                                        Type = LinkType.LegalActId,
                                        Uri = klink.OriginalString
                                    }));
                                }
                            }
                            else if (!String.IsNullOrEmpty(FilePath))
                            {
                                // For example, with FilePath C:\docs\act.xps and link "annex.pdf"
                                // the candidate is C:\docs\annex.pdf; it is reported as LocalFile
                                // only if it exists.
                                string relativePath = Path.Combine(Path.GetDirectoryName(FilePath), klink.OriginalString.Trim());
                                if (File.Exists(relativePath))
                                {
                                    if (LinkClicked.IsNotNull())
                                    {
                                        LinkClicked(glyph, new EventArgs<LinkClickedArgs>(new LinkClickedArgs()
                                        {
                                            Type = LinkType.LocalFile,
                                            Uri = relativePath
                                        }));
                                    }
                                }
                                else
                                {
                                    // This exception is caught by the empty catch below, so a
                                    // missing file produces no event and no error for the caller.
                                    throw new Exception("Wskazany plik '" + relativePath + "'\r\nnie istnieje we wskazanej lokalizacji.");
                                }
                            }
                        }
                    }
                }
            }
            catch
            { }
        }

        private void viewer_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Records every element the pointer passes over, so mouse release can inspect the last
            // one.
            if (e.OriginalSource.IsNotNull())
            {
                CurrentObject = e.OriginalSource;
            }
        }

        #endregion

        #region Action Functions

        /// <summary>
        /// Drukownaie dokumentu XPS
        /// </summary>
        internal void Print()
        {
            // Prints whatever the viewer shows, so XPS and XAML documents go through the same
            // path.
            if (viewer.Document.IsNotNull())
            {
                XamlTemplatePrinter.Print(viewer.Document);
            }
        }

        /// <summary>
        /// Przejście do następej strony w dokumencie
        /// </summary>
        internal void NextPage()
        {
            if (viewer.CanGoToNextPage)
            {
                viewer.NextPage();
                viewer.Focus();
            }

            // PageChanged is raised even when there was no next page to move to.
            DoPageChanged();
        }

        /// <summary>
        /// Przejście do poprzedniej strony w dokumencie
        /// </summary>
        internal void PreviousPage()
        {
            if (viewer.CanGoToPreviousPage)
            {
                viewer.PreviousPage();
                viewer.Focus();
            }
            //zmiana strony
            DoPageChanged();
        }

        /// <summary>
        /// Ukrywanie niektorych pól panella widoku dokumentu
        /// </summary>
        internal void HideToolbars()
        {
            // Each named template part is collapsed only if the viewer's template contains it.
            HideTemplate("PART_FindToolBarHost");
            HideTemplate("6_T");
        }

        /// <summary>
        /// Pokaż panel szukania w dokumencie
        /// </summary>
        internal void ShowFindToolbar()
        {
            // The viewer is focused first, then the find bar part is made visible and the viewer's
            // find command is run.
            viewer.Focus();
            ShowTemplate("PART_FindToolBarHost");
            viewer.Find();
        }

        /// <summary>
        /// Dopasowanie pomniejszenia do wysokości okna edytora
        /// </summary>
        internal void FitToHeight()
        {
            viewer.FitToHeight();
        }

        /// <summary>
        /// Dopsowanie pomniejszenia dla jednej strony w oknie edytora
        /// </summary>
        internal void FitToOnePage()
        {
            // Zooms so that exactly one page fits across the viewer; FitToTwoPage uses 2.
            viewer.FitToMaxPagesAcross(1);
        }

        /// <summary>
        /// Dostosowanie pomniejszenia dla dwoch stron w oknie edytora
        /// </summary>
        internal void FitToTwoPage()
        {
            viewer.FitToMaxPagesAcross(2);
        }

        /// <summary>
        /// Dostosowanie pomniejszenia do szerokości edytora
        /// </summary>
        internal void FitToWidth()
        {
            viewer.FitToWidth();
        }

        /// <summary>
        /// Ustawianie procentowego pomniejszenia w przücnie przeglądania dokumentu
        /// </summary>
        /// <param name="zoom">Procentowa wartośc pomniejszenia</param>
        internal void SetZoom(int zoom)
        {
            // Only positive values change the zoom; 0 or negative values leave it as it is.
            if (zoom > 0)
            {
                viewer.Zoom = zoom;
            }
        } 
        #endregion

        #region Other Functions

        private void HideTemplate(string TemplateName)
        {
            // The local name shadows the viewer field. FindName returns null when the template has
            // no part with that name, and the call then does nothing.
            var viewer = this.viewer.Template.FindName(TemplateName, this.viewer) as UIElement;
            if (viewer.IsNotNull())
            {
                viewer.Visibility = Visibility.Collapsed;
            }
        }

        private void ShowTemplate(string TemplateName)
        {
            var viewer = this.viewer.Template.FindName(TemplateName, this.viewer) as UIElement;
            if (viewer.IsNotNull())
            {
                viewer.Visibility = Visibility.Visible;
            }
        }
            #endregion
    }
}
