/*
 * Describes a legislative body listed in LegalActTitleViewModel.LegislativeBodies, with its terms;
 * the constructor starts Terms as an empty list, so a new instance can be iterated without a null
 * check.
 */
using System.Collections.Generic;

namespace VELVENEX.Editor.Services.RestApi.FileUpload.ModelAct
{
    public class LegislativeBodyModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string NameInGenetive { get; set; }
        public int Order { get; set; }
        public List<LegislativeBodyTermModel> Terms { get; set; }
        public bool IsExternal { get; set; }
        public LegislativeBodyTermType TermType { get; set; }

        public LegislativeBodyModel()
        {
            Terms = new List<LegislativeBodyTermModel>();
        }

        public int ParentId { get; set; }
        public LegislativeBodyType LegislativeBodyType { get; set; }
    }
}
