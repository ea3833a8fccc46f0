using System.ComponentModel.DataAnnotations;

namespace VELVENEX.Editor.Services.RestApi.FileUpload.ModelAct
{
    /// <summary>
    /// Values are implicit (0, 1, 2) in declaration order, so reordering changes the stored
    /// numbers.
    /// </summary>
    public enum DocumentProceedingStatus
    {
        /// <summary>
        /// Bez procedowania
        /// </summary>
        [Display(Name = "Bez procedowania")]
        WithoutProceeding,
        /// <summary>
        /// Nieprocedowany
        /// </summary>
        [Display(Name = "Nieprocedowany")]
        NotProceeding,
        /// <summary>
        /// W trakcie procedowania
        /// </summary>
        [Display(Name = "W trakcie procedowania")]
        DuringProceeding
    }
}
