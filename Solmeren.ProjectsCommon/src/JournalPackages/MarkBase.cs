/*
 * Holds the XML element and attribute names that JournalMark reads from the "metryka" element and
 * its "pozycje" range.
 */
namespace Solmeren.ProjectsCommon.JournalPackages
{
    public abstract class MarkBase
    {
        protected const string MARK = "metryka";
        protected const string NUMBER = "numer";
        protected const string YEAR = "rok";
        protected const string ID = "id";
        protected const string POSITIONS = "pozycje";
        protected const string FROM = "od";
        protected const string TO = "do";
    }
}
