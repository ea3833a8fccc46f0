/*
 * PAdES visual settings with a default widget offset of 430, 633, a journal image as the widget
 * background and a "Data: " prefix before the date.
 */
using System;
using System.IO;
using Solmeren.Common.Enumerations;
using Solmeren.Security.SBXML;
using SBPDF;
using DateTime=System.DateTime;


namespace Solmeren.Security.Forms.VisualSettingsPades
{
    public class PadesVisualSettingsRedaction : IPadesVisualSetting
    {
        private int widgetOffsetX = 430;
        private int widgetOffsetY = 633;


        public int WidgetOffsetX
        {
            get { return widgetOffsetX; }
            set { widgetOffsetX = value; }
        }

        public int WidgetOffsetY
        {
            get { return widgetOffsetY; }
            set { widgetOffsetY = value; }
        }


        public void AddLogoToPades(string journalSymbol, TElPDFSignature signature)
        {
            // When the symbol is null or empty, or no image comes back for the journal, the widget
            // background is left as it was.
            if (journalSymbol.IsNotNullOrEmpty())
            {
                var journal = OfficialJournalInfo.FindBySymbol(journalSymbol);
                var image = SignPadesController.GetImageForJournalOffice(journal);
                if (image.IsNotNull())
                {
                    using (var imageStream = new MemoryStream())
                    {
                        // The image is re-encoded as JPEG in memory, and its bytes, pixel size and
                        // type are set on the widget, so the data matches the declared itJPEG
                        // format.
                        image.Save(imageStream, System.Drawing.Imaging.ImageFormat.Jpeg);

                        signature.WidgetProps.BackgroundStyle = TSBPDFWidgetBackgroundStyle.wbsImage;
                        signature.WidgetProps.Background.Data = imageStream.ToArray();
                        signature.WidgetProps.Background.Width = image.Width;
                        signature.WidgetProps.Background.Height = image.Height;
                        signature.WidgetProps.Background.ImageType = TSBPDFImageType.itJPEG;
                    }
                }
            }
        }

        public string GetFormatedSigningDate(DateTime signDate)
        {
            // DateTime.ToString uses the current culture, and a trailing space follows the date.
            return string.Format("Data: {0} ", signDate.ToString());
        }
    }
} 
