/*
 * Types of document text (main, technical, unified, comparison, shortened comparison, amending
 * act), each with a Polish display name; values are set explicitly from 0 to 6, so reordering
 * members keeps their numbers.
 */
using System.ComponentModel.DataAnnotations;

namespace VELVENEX.Editor.Services.RestApi.FileUpload.ModelAct
{
    public enum AutomaticallyAddedTextTypeEnum
    {
        /// <summary>
        /// None is 0, the default value of any unset field of this type.
        /// </summary>
        [Display(Name = "Brak")]
        None = 0,
        [Display(Name = "Tekst pierwotny")]
        MainDocument = 1,
        [Display(Name = "Dokument techniczny")]
        TechnicalAmendment = 2,
        [Display(Name = "Tekst ujednolicony")]
        UnifiedText = 3,
        [Display(Name = "Tekst porównawczy")]
        ComparasionText = 4,
        [Display(Name = "Tekst porównawczy skrócony")]
        ShortenedComparasionText = 5,
        [Display(Name = "Akt zmieniający")]
        IntroductoryText = 6,
    }
}
