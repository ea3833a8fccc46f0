namespace VELVENEX.Editor.Sollalor
{
    /// <summary>
    /// The page of the Sollalor web application a sign-in redirect opens; the name goes into the
    /// redirect address as it is.
    /// </summary>
    public enum PageRedirectType
    {
        EditInstitution,
        UserAccount,
        tabBrowser,
        PublishWizard
    }
}
