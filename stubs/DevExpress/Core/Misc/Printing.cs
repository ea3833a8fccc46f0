// Stand-in for DevExpress (written for this project): the image sizing of DevExpress.XtraPrinting, shared by
// the report pictures (XtraGrid stand-in) and the rich-edit inline pictures (XtraRichEdit stand-in).
namespace DevExpress.XtraPrinting
{
    public enum ImageSizeMode { Normal, StretchImage, ZoomImage, AutoSize, CenterImage, Squeeze }
}
