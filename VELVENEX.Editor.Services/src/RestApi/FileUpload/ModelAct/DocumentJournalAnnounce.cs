/*
 * States of a document's journal announcement (not to be announced, to be announced, announced),
 * each with a Polish description.
 */
using System.ComponentModel;

namespace VELVENEX.Editor.Services.RestApi.FileUpload.ModelAct
{
    public enum DocumentJournalAnnounce
    {
        [Description("Nie będzie ogłoszany")]
        ItWillNotBeAnnounced = 0,
        [Description("Będzie ogłoszony")]
        ItWillBeAnnounced = 1,
        [Description("Został ogłoszony")]
        ItWasAnnounced = 2,
    }
}
