/*
 * Roles a file can have in the repository: main document, attachment, embedded image or other,
 * each labelled in Polish through Display.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace VELVENEX.Editor.Services.RestApi.Publish.ModelAct
{
    public enum FileRepositoryLinkType
    {
        [Display(Name = "Dokument główny")]
        MainFile,
        [Display(Name = "Załącznik")]
        Attachment,
        [Display(Name = "Obraz")]
        EmbeddedImage,
        [Display(Name = "Inny")]
        Other

    }
}
