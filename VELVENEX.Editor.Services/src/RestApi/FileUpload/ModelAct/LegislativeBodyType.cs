/*
 * Kinds of legislative body: none, law-making organ, single-person executive and collegial
 * executive, each with a Polish Description; Brak is 0, the default.
 */
using System.ComponentModel;

namespace VELVENEX.Editor.Services.RestApi.FileUpload.ModelAct
{
    public enum LegislativeBodyType
    {
        [Description("Brak")]
        Brak,
        [Description("Organ stanowiący")]
        OrganStanowiacy,
        [Description("Organ wykonawczy jednoosobowy")]
        OrganWykonawczyJednoosobowy,
        [Description("Organ wykonawczy kolegialny")]
        OrganWykonawczyKolegialny
    }
}
