/*
 * Image-saving callback for Aspose.Words exports. When the image comes from a shape whose image
 * data names a source file, the exported file keeps that file's name. Other images keep the
 * default name, and exceptions are swallowed.
 */
using System;
using Aspose.Words.Drawing;
using Aspose.Words.Layout;
using Aspose.Words.Saving;
using Aspose.Words.Tables;
using Solmeren.Common.Enumerations;

namespace VELVENEX.Export
{
    class HandleImageSaving : IImageSavingCallback
    {
        #region IImageSavingCallback Members
        void IImageSavingCallback.ImageSaving(ImageSavingArgs args)
        {
            try
            {
                if (args.CurrentShape is Shape)
                {
                    Shape shape = args.CurrentShape as Shape;
                    if (shape.IsNotNull() &&
                        shape.ImageData.IsNotNull()
                        && !string.IsNullOrEmpty(shape.ImageData.SourceFullName))
                    {
                        // Only the file name is kept, so a source of "pictures/logo.png" is saved
                        // as "logo.png".
                        args.ImageFileName = System.IO.Path.GetFileName(shape.ImageData.SourceFullName);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Message.IsNotNull();
            }
        }
        #endregion
    }
}
