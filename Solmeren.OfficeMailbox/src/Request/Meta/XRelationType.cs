/*
 * Relation-type values for request metadata: fourteen members numbered 0 to 13 in declared order,
 * with maFormat as default.
 */
namespace Solmeren.OfficeMailbox.Request.Meta
{
    public enum XRelationType
    {
        maFormat,
        jestFormatem,
        maWersje,
        jestWersja,
        maCzesc,
        jestCzescia,
        maOdniesienie,
        odnosiSieDo,
        maZrodlo,
        wymaga,
        jestWymagany,
        maDekretacje,
        jestDekretacja,
        inna,
    }
}
