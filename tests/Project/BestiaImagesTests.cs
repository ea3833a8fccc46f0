/*
 * Tests ImageSettingsController over images built by the Image helper: building the package image
 * list, and paging. The paging getters are properties that share one cursor, so every read moves
 * it, and the order of reads in each test matters.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using VELVENEX.Project.Bestia.Documents;
using Xunit;

namespace Tests.Project
{
    public class BestiaImagesTests
    {
        /// <summary>
        /// Each image gets a small blank bitmap and a FileInfo that does not have to exist on disk.
        /// lp feeds both the image number and the title.
        /// </summary>
        private static ImageSettings Image(int lp, bool import)
        {
            return new ImageSettings { ImageLP = lp, Title = "Strona " + lp, ImportImage = import, SourceImg = new Bitmap(4, 4), fileinfo = new FileInfo("skan" + lp + ".png") };
        }

        [Fact]
        public void OnlyImagesMarkedForImportGoIntoThePackageWithTheirAttachmentLinks()
        {
            var controller = new ImageSettingsController();
            controller.ImageSettingsList.AddRange(new[] { Image(1, true), Image(2, false), Image(3, true) });

            var infos = controller.GetImageInfoList();

            // Image 2 is not marked for import, so two entries come back, and the second of them
            // belongs to the third image. Its file name, and the link's cel and oid attributes,
            // are all built from the same FileIdentifier.
            Assert.Equal(2, infos.Count);
            var third = controller.ImageSettingsList[2];
            Assert.Equal("Zalacznik" + third.FileIdentifier + ".png", infos[1].FileName);
            var link = third.GetAttachmentXml.Descendants("link").Single();
            Assert.Equal(third.FileIdentifier, (string)link.Attribute("oid"));
            Assert.Equal(infos[1].FileName, (string)link.Attribute("cel"));
            Assert.Equal("3", (string)third.GetAttachmentXml.Attribute("nr"));
        }

        [Fact]
        public void PagingPastTheLastImageGivesNullAndPreviousReturnsTheLastOne()
        {
            var controller = new ImageSettingsController();
            controller.ImageSettingsList.AddRange(new[] { Image(1, true), Image(2, true) });

            Assert.Same(controller.ImageSettingsList[0], controller.GetFirstImage);
            Assert.Same(controller.ImageSettingsList[1], controller.GetNextImage);
            // Reading past the end gives null, yet the next previous read returns the last image,
            // not the one before it.
            Assert.Null(controller.GetNextImage);
            Assert.Same(controller.ImageSettingsList[1], controller.GetPrevImage);
            Assert.Same(controller.ImageSettingsList[0], controller.GetPrevImage);
            Assert.Null(controller.GetPrevImage);
            Assert.Same(controller.ImageSettingsList[0], controller.GetNextImage);
        }

        [Fact]
        public void PagingTwicePastTheLastImageStillReturnsTheLastOneOnPrevious()
        {
            var controller = new ImageSettingsController();
            controller.ImageSettingsList.AddRange(new[] { Image(1, true), Image(2, true) });

            Assert.Same(controller.ImageSettingsList[1], controller.GetLastImage);
            // A second read past the end still leaves previous on the last image, so the cursor
            // does not move further out.
            Assert.Null(controller.GetNextImage);
            Assert.Null(controller.GetNextImage);
            Assert.Same(controller.ImageSettingsList[1], controller.GetPrevImage);
        }
    }
}
