// Data contract of the keywords service: its generated half is in no file, so it is written here with
// the members that the clients and callers read and set.
namespace VELVENEX.Editor.Services.DALDADOR.KeywordsService
{
    public class Keyword { }

    public class KeywordTags { }
}
