/*
 * Whether a legislative body uses no terms, terms only, or terms and sessions.
 */
namespace VELVENEX.Editor.Services.RestApi.FileUpload.ModelAct
{
    public enum LegislativeBodyTermType
    {
        None,
        Terms,
        TermsAndSessions,
    }
}
