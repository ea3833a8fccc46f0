/*
 * Extends iTextSharp's PdfStamper to stamp footers onto an existing PDF. The constructor opens the
 * input reader and the output file. GetPageList records each page's size and odd/even footer type,
 * and DrawText, DrawPageNumber and DrawLine write onto that page's over-content. The reader, the
 * output stream and the footer parity are static and shared by every instance: creating a new
 * stamper closes the previous reader and stream, and the parity keeps alternating from one
 * document to the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VELVENEX.Configuration.Export;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Win32;
using Rectangle = iTextSharp.text.Rectangle;
using Font = iTextSharp.text.Font;

namespace VELVENEX.Export.Stampers
{
    internal class SolmerenPdfStamper : PdfStamper, IDisposable
    {
        /// <summary>
        /// Carries the last page's footer type from one GetPageList call to the next and is never
        /// reset here, so a following document continues the alternation. For example, if a 3-page
        /// document ends on Odd, the next document's first page is Even.
        /// </summary>
        internal static PageFooterType CurrentPageFooterType { get; set; }

        public static PdfReader InputReader { get; private set; }
        public static System.IO.FileStream OutputStream { get; private set; }
        /// <summary>
        /// Created on the first construction and reused by all later instances.
        /// </summary>
        public static BaseFont BaseFontToDraw { get; private set; }

        public bool DifferentOddAndEvenPages { get; private set; }

        #region Constructor

        public SolmerenPdfStamper( string inputPath, string outputPath, bool differentOddAndEvenPages )
            : base( getInputReader( inputPath ), getOutputStream( outputPath ) )
        {
            DifferentOddAndEvenPages = differentOddAndEvenPages;
            if (BaseFontToDraw.IsNull())
                BaseFontToDraw = GetBaseFontTimeNewRomanForHeader9pt();
        }

        #endregion Constructor

        #region Public methods

        public List<PdfPageInformation> GetPageList(Func<string, int> progressMethod)
        {
            List<PdfPageInformation> pageInfoList = new List<PdfPageInformation>();

            // Pages are numbered from 1, so the loop runs to NumberOfPages inclusive.
            for( int i = 1; i < Reader.NumberOfPages + 1; i++ )
            {
                if (progressMethod != null)
                {
                    progressMethod(string.Format("Pobieranie informacji o stronie {0} z {1}...", i, Reader.NumberOfPages));
                    // DoEvents lets the Windows Forms UI repaint the progress text during a long
                    // loop. The callback's return value is ignored.
                    Application.DoEvents();
                }

                // None occurs only before the first page ever processed, which becomes Odd. After
                // that the type flips on every page.
                if (CurrentPageFooterType == PageFooterType.None)
                    CurrentPageFooterType = PageFooterType.Odd;
                else if (CurrentPageFooterType == PageFooterType.Odd)
                    CurrentPageFooterType = PageFooterType.Even;
                else if (CurrentPageFooterType == PageFooterType.Even)
                    CurrentPageFooterType = PageFooterType.Odd;

                // The size includes rotation, so a rotated page reports its width and height
                // swapped.
                Rectangle pageSize = Reader.GetPageSizeWithRotation( i );

                PdfPageInformation pageInfo =
                    new PdfPageInformation()
                    {
                        pageNumber = i,
                        pageSize = new SizeF( pageSize.Width, pageSize.Height ),
                        pageType = CurrentPageFooterType
                    };

                pageInfoList.Add( pageInfo );
            }

            return pageInfoList;

        }

        public void DrawLine( PdfPageInformation pageInfo )
        {
            // This draws on the over-content layer despite the variable name, so the line appears
            // above the page's existing content.
            PdfContentByte under = GetOverContent( pageInfo.pageNumber );

            under.MoveTo( 25, 25 );
            // The line runs 25 points above the bottom edge, from 25 points inside the left edge
            // to 50 points inside the right edge.
            under.LineTo( pageInfo.pageSize.Width - 50, 25 );
            under.Stroke();

        }

        public void DrawText( PdfPageInformation pageInfo, string text, string fontFamily, float fontSize )
        {
            // When odd and even pages differ, text is left-aligned at x 25 on odd pages and
            // right-aligned on even pages. Otherwise it is always left-aligned. The baseline is
            // always 15 points above the bottom.
            if ( DifferentOddAndEvenPages == true )
            {
                if ( pageInfo.pageType == PageFooterType.Odd )
                {
                    PdfContentByte over = GetOverContent( pageInfo.pageNumber );

                    over.BeginText();
                    over.SetFontAndSize( GetFontBaseFont( fontFamily, fontSize ), fontSize );
                    over.SetTextMatrix( 25f, 15f );
                    over.ShowText( text );
                    over.EndText();
                }
                else
                {
                    BaseFont bf = GetFontBaseFont( fontFamily, fontSize );
                    float stringWidth = bf.GetWidthPoint( text, fontSize );
                    PdfContentByte over = GetOverContent( pageInfo.pageNumber );

                    over.BeginText();
                    over.SetFontAndSize( bf, fontSize );
                    // The text ends 50 points inside the right edge. For example, page width 595
                    // and text width 100 give x 445.
                    float x = pageInfo.pageSize.Width - (stringWidth + 50);
                    over.SetTextMatrix( x, 15f );
                    over.ShowText( text );
                    over.EndText();
                }
            }
            else
            {
                PdfContentByte over = GetOverContent( pageInfo.pageNumber );

                over.BeginText();
                over.SetFontAndSize( GetFontBaseFont( fontFamily, fontSize ), fontSize );
                over.SetTextMatrix( 25f, 15f );
                over.ShowText( text );
                over.EndText();
            }

        }

        public void DrawPageNumber( PdfPageInformation pageInfo, string text, string fontFamily, float fontSize )
        {
            // The layout mirrors DrawText. The number goes right on odd pages and left on even
            // ones, and right when odd and even pages are not distinguished, so the number sits
            // opposite the text.
            if ( DifferentOddAndEvenPages == true )
            {
                if ( pageInfo.pageType == PageFooterType.Odd )
                {
                    BaseFont bf = GetFontBaseFont( fontFamily, fontSize );
                    float stringWidth = bf.GetWidthPoint( text, fontSize );

                    PdfContentByte over = GetOverContent( pageInfo.pageNumber );
                    over.BeginText();
                    over.SetFontAndSize( bf, fontSize );
                    float d = pageInfo.pageSize.Width - (stringWidth + 50);
                    over.SetTextMatrix(d, 15f);
                    over.ShowText( text );
                    over.EndText();
                }
                else
                {
                    PdfContentByte over = GetOverContent( pageInfo.pageNumber );
                    over.BeginText();
                    over.SetFontAndSize( GetFontBaseFont( fontFamily, fontSize ), fontSize );
                    over.SetTextMatrix( 25f, 15f );
                    over.ShowText( text );
                    over.EndText();
                }
            }
            else
            {
                BaseFont bf = GetFontBaseFont( fontFamily, fontSize );
                float stringWidth = bf.GetWidthPoint( text, fontSize );

                PdfContentByte over = GetOverContent( pageInfo.pageNumber );
                over.BeginText();
                over.SetFontAndSize( bf, fontSize );
                float f = pageInfo.pageSize.Width - (stringWidth + 50);
                over.SetTextMatrix( f, 15f );
                over.ShowText( text );
                over.EndText();
            }

        }

        #endregion Public methods

        #region Private Static methods

        private static string GetFontFileName( string fontFamily )
        {
            try
            {
                // First looks the family up in the Windows font registry by name, then with the "
                // (TrueType)" suffix. If there is no match, or any exception occurs such as a
                // missing key, it falls back to times.ttf.
                RegistryKey user = Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts", false );
                object value = user.GetValue( fontFamily );
                if ( value.IsNull() )
                {
                    value = user.GetValue( fontFamily + " (TrueType)" );
                }

                if ( value.IsNotNull() )
                {
                    return value.ToString();
                }
            }
            catch
            {
            }
            return "times.ttf";
        }

        private static Stream getOutputStream( string outputPath )
        {
            if (OutputStream.IsNotNull())
            {
                // Closes the stream left by a previous instance before the static reference is
                // replaced.
                OutputStream.Close();
                OutputStream = null;
            }
            OutputStream = new FileStream( outputPath, FileMode.Create );
            return OutputStream;
        }

        private static PdfReader getInputReader( string inputPath )
        {
            if (InputReader.IsNotNull())
            {
                InputReader.Close();
                InputReader = null;
            }
            InputReader = new PdfReader( inputPath );
            return InputReader;
        }

        private static BaseFont GetBaseFontTimeNewRomanForHeader9pt()
        {
            Font f = GetFontTimeNewRoman( 9f );
            BaseFont fo = f.GetCalculatedBaseFont( false );
            return fo;
        }

        private static BaseFont GetBaseFontTimeNewRoman()
        {
            Font f = GetFontTimeNewRoman();
            BaseFont fo = f.GetCalculatedBaseFont( false );
            return fo;
        }

        private static Font GetFontTimeNewRoman(float fontSize)
        {
            string Times = Environment.GetFolderPath( Environment.SpecialFolder.System );
            // The fonts folder is taken as the sibling of the system folder. For example,
            // C:\Windows\System32 gives C:\Windows\Fonts.
            string fonts = Path.Combine( Path.GetDirectoryName( Times ), "Fonts" );
            string fullFontName = Path.Combine( fonts, "times.ttf" );
            // Registers times.ttf under the alias "sanskrit", then loads it with the Cp1250
            // encoding and embedding enabled.
            FontFactory.Register( fullFontName, "sanskrit" );
            Font SansKrit_r = FontFactory.GetFont( "sanskrit", "Cp1250", true, fontSize );
            return SansKrit_r;
        }

        private static BaseFont GetFontBaseFont( string fontFamily, float fontSize )
        {
            string fontFileName = GetFontFileName( fontFamily );
            string Times = Environment.GetFolderPath( Environment.SpecialFolder.System );
            string fonts = Path.Combine( Path.GetDirectoryName( Times ), "Fonts" );
            string fullFontName = Path.Combine( fonts, fontFileName );

            // The resolved file is registered again on every call, with the family name as alias.
            // The returned base font does not depend on fontSize; callers pass the size separately
            // to SetFontAndSize.
            FontFactory.Register( fullFontName, fontFamily );
            Font SansKrit_r = FontFactory.GetFont( fontFamily, "Cp1250", true, fontSize );

            return SansKrit_r.GetCalculatedBaseFont( false );
        }

        private static Font GetFontTimeNewRoman()
        {
            return GetFontTimeNewRoman( 9f );
        }

        #endregion Private Static methods

        void IDisposable.Dispose()
        {
            // Close finishes writing the output. Clearing the static references keeps the next
            // constructor from closing these objects again.
            Close();
            InputReader = null;
            OutputStream = null;
        }
    }
}
