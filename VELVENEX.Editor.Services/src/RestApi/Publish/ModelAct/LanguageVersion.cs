/*
 * Polish or English version of a document, with a full display name and a short one such as PL.
 */
using System.ComponentModel.DataAnnotations;

namespace VELVENEX.Editor.Services.RestApi.Publish.ModelAct
{
    public enum LanguageVersion
    {
        [Display(Name = "Wersja polska", ShortName = "PL")]
        polish,
        [Display(Name = "Wersja angielska", ShortName = "ENG")]
        english
    }
}
