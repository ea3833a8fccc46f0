/*
 * Plain value holder for a legislative body; Id and Name are fixed at construction, while
 * NameInGenetive can be reassigned later.
 */
namespace DALDADOR.Common.LegalActs.Model
{
    public class LegalActSectionLegislativeBody
    {
        public int? Id { get; private set; }
        public string Name { get; private set; }
        public string NameInGenetive { get; set; }

        public LegalActSectionLegislativeBody(int? id, string name, string nameInGenetive)
        {
            Name = name;
            NameInGenetive = nameInGenetive;
            Id = id;
        }
    }
}
