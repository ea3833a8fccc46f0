/*
 * Lists two title kinds for a mark; Auto, at zero, is an unset field's default.
 */
namespace Solmeren.Zipx.Package.Properties.MarkElements 
{ 
    public enum MarkTitleType
    {
        Auto = 0,
        JournalEditors = 1
    } 
}
