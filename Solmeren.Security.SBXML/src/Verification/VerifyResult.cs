namespace Solmeren.Security.SBXML.Verification
{
    /// <summary>
    /// Outcome of checking a signature, a reference or a whole document.
    /// </summary>
    public enum VerifyResult
    {
        vrOk,
        vrInvalid
    }
}
