using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;

namespace VELVENEX.Editor.Process.CommentsMerge.Services
{
    /// <summary>
    /// Removes the editor comments from the documents of an open zipx package.
    /// </summary>
    public interface IRichEditCommentRemoveService
    {
        void RemoveComments(IZipxFileController zipx, IZipxConfiguration zipxConf);
    }
}
