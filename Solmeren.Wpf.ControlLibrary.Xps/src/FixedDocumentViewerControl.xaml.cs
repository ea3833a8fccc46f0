/*
 * Shows an XPS file or a loose XAML FixedDocument in documentViewer and turns clicks on
 * hyperlinked Glyphs into LinkClicked events. LoadFile picks a loader by extension, and the XAML
 * loader first rewrites relative image and font URIs against the file's folder. Mouse moves record
 * the element under the pointer, and the next mouse-up reads that element's NavigateUri and
 * classifies it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Xps.Packaging;
using System.Xml.Linq;

namespace Solmeren.Wpf.ControlLibrary.Xps
{
	/// <summary>
	/// Interaction logic for FixedDocumentViewerControl.xaml
	/// </summary>
	public partial class FixedDocumentViewerControl
	{
		/// <summary>
		/// A link containing this text anywhere, not only at its start, is reported as LegalActId.
		/// </summary>
		private const string TargetPrefix = "ID_AKTU_";
		private const string OidPrefix = "_OID_";

		#region events
		public event XpsLinkClickedEventHandler LinkClicked;
		#endregion events

		#region public properties
		/// <summary>
		/// Overwritten on every preview mouse move, so mouse-up acts on the last element the
		/// pointer moved over.
		/// </summary>
		internal object CurrentObject { get; private set; }
		internal string FilePath { get; private set; }
		#endregion public properties

		/// <summary>
		/// Kept open while its sequence is displayed and closed only when another XPS file replaces
		/// it.
		/// </summary>
		private XpsDocument xpsDocument;

		#region constructors
		/// <summary>
		/// Konstruktor.
		/// </summary>
		public FixedDocumentViewerControl()
		{
			this.InitializeComponent();

			this.documentViewer.PreviewMouseUp += this.documentViewer_PreviewMouseUp;
			this.documentViewer.PreviewMouseMove += this.documentViewer_PreviewMouseMove;
		}
		#endregion constructors

		#region public methods
		public void LoadFile(string filePath)
		{
			// Empty or missing paths are ignored silently; FilePath is set even when the extension
			// matches neither loader.
			if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
			{
				this.FilePath = filePath;
				if (Path.GetExtension(filePath).ToLower().Contains("xps"))
				{
					this.loadXpsFile(filePath);
				}
				else if (Path.GetExtension(filePath).ToLower().Contains("xaml"))
				{
					this.loadXamlFile(filePath);
				}
			}
		}
		#endregion public methods

		#region private loadFile
		private void loadXamlFile(string filePath)
		{
			var resourcesPath = new Uri(Path.GetDirectoryName(filePath)).ToString();
			if (!resourcesPath.EndsWith("/"))
			{
				resourcesPath += "/";
			}

			XElement xRoot = XElement.Load(filePath);
			// brush
			var imageBrush = xRoot.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "ImageBrush" && xe.Attribute("ImageSource") != null && !xe.Attribute("ImageSource").Value.Contains(resourcesPath));
			var sources = from items in imageBrush select items.Attribute("ImageSource");

			foreach (var source in sources)
			{
				source.Value = resourcesPath + source.Value;
			}

			// glyph brush
			var fonts = xRoot.DescendantsAndSelf().Where(xe => xe.Attribute("FontUri") != null && !xe.Attribute("FontUri").Value.Contains(resourcesPath));
			var fontUris = from font in fonts select font.Attribute("FontUri");

			foreach (var fontUri in fontUris)
			{
				fontUri.Value = resourcesPath + fontUri.Value;
			}

			FixedDocument doc;
			using (var stream = new MemoryStream())
			{
				xRoot.Save(stream);
				// Save leaves the position at the end; rewinding lets XamlReader read from the
				// start.
				stream.Position = 0;
				doc = System.Windows.Markup.XamlReader.Load(stream) as FixedDocument;
			}

			// A root that is not a FixedDocument leaves the previous document in the viewer.
			if (doc != null)
			{
				this.documentViewer.Document = doc;
				this.documentViewer.UpdateLayout();
			}
		}

		private void loadXpsFile(string filePath)
		{
			// The new package opens before the old one closes, so a failing open keeps the current
			// document.
			XpsDocument document = new XpsDocument(filePath, FileAccess.Read);
			if (this.xpsDocument != null)
			{
				this.xpsDocument.Close();
			}
			this.xpsDocument = document;
			this.documentViewer.Document = document.GetFixedDocumentSequence();
			this.documentViewer.UpdateLayout();
		}
        #endregion private functions

		#region private documentViewer events
		private void documentViewer_PreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
			if (this.CurrentObject != null && this.CurrentObject is Glyphs)
			{
				var glyphs = this.CurrentObject as Glyphs;
				var navigate = glyphs.GetValue(FixedPage.NavigateUriProperty);

				if (navigate != null)
				{
					Uri navigateUri = navigate as Uri;

					if (navigateUri != null && !string.IsNullOrEmpty(navigateUri.OriginalString))
					{
						// http:// lub https:// lub www.
						if (navigateUri.OriginalString.Contains("http://") || navigateUri.OriginalString.Contains("https://") || navigateUri.OriginalString.Contains("www."))
						{
							if (this.LinkClicked != null)
							{
								this.LinkClicked(glyphs, new LinkClickedArgs() { Type = LinkType.Url, Uri = navigateUri.OriginalString });
							}
						}
						// ID_AKTU_ lub ID_AKTU_ i _OID_
						else if (navigateUri.OriginalString.Contains(TargetPrefix))
						{
							if (this.LinkClicked != null)
							{
								this.LinkClicked(glyphs, new LinkClickedArgs() { Type = LinkType.LegalActId, Uri = navigateUri.OriginalString });
							}
						}
						else if (!string.IsNullOrEmpty(this.FilePath))
						{
							// Relative links resolve against the loaded file's folder:
							// C:\docs\a.xps with link ' b.xps ' gives C:\docs\b.xps after
							// trimming.
							var uri = Path.Combine(Path.GetDirectoryName(this.FilePath), navigateUri.OriginalString.Trim());

							if (File.Exists(uri))
							{
								if (this.LinkClicked != null)
								{
									this.LinkClicked(glyphs, new LinkClickedArgs() { Type = LinkType.LocalFile, Uri = uri });
								}
							}
							else
							{
								MessageBox.Show("Wskazany plik '" + uri + "'" + Environment.NewLine + "nie istnieje we wskazanej lokalizacji.");
							}
						}
					}
				}
			}
		}

		private void documentViewer_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			if (e.OriginalSource != null)
			{
				this.CurrentObject = e.OriginalSource;
			}
		}
		#endregion private documentViewer events			
	}
}
