/*
 * Describes one relation between legal acts: the other act's id, institution id and name, the
 * relation type, an optional valid-from date, and whether the act is master or slave. Values are
 * set only in the constructor. Name and ToString give display text, while both Equals methods
 * decide identity from type, act id and institution id.
 */
namespace DALDADOR.Common.LegalActs.Model
{
    using System;
    using System.Linq;
    using System.Text;
    using Solmeren.Common.Enumerations;
    using Solmeren.Common.Enumerations.LegalAct;

    using DALDADOR.Common.Attributes;

    public class LegalActSectionRelation
    {
        /// <summary> Identyfikator aktu </summary>
        public int LegalActId { get; private set; }

        /// <summary> Idenfyfikator (w swoim systemie) zrodla aktu </summary>
        public int? LegalActInstitutionId { get; private set; }

        /// <summary> Nazwa aktu </summary>
        public string LegalActName { get; private set; }

        /// <summary> Typ relacji </summary>
        public LegalActRelationType Type { get; private set; }

    	/// <summary>
    	/// Data wejscia w zycie
    	/// </summary>
    	public DateTime? ValidFrom { get; private set; }

        public SuperiorityType Superiority { get; private set; }

        /// <summary>
        /// Picks the master or slave name of Type according to Superiority; any other superiority
        /// value gives an empty string.
        /// </summary>
        public string Name
        {
            get
            {
                switch (this.Superiority)
                {
                    case SuperiorityType.Master: 
                        return this.Type.GetMasterName(); 
                    case SuperiorityType.Slave: 
                        return this.Type.GetSlaveName();
                }

                return string.Empty;
            }
        }

    	public LegalActSectionRelation(
            LegalActRelationType type,
            SuperiorityType superiority,
            int legalActId, 
            int? institutionId, 
            string legalActName,
            DateTime? validFrom)
        {
            this.Superiority = superiority;
            this.LegalActName = legalActName;
            this.Type = type;
            this.LegalActInstitutionId = institutionId;
            this.LegalActId = legalActId;
            this.ValidFrom = validFrom;
        }

        /// <summary>
        /// Gives the relation name, a space and the act name, followed by the valid-from date from
        /// ToShortDateStringPL in parentheses when it is set. With an empty Name, the text begins
        /// with a space.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(this.Name);
            builder.Append(" ");
            builder.Append(this.LegalActName);
            if (this.ValidFrom.HasValue)
            {
                builder.Append(" (wchodzi w życie: ");
                builder.Append(this.ValidFrom.Value.ToShortDateStringPL());
                builder.Append(")");
            }

            return builder.ToString();
        }

        /// <summary>
        /// Unlike the instance Equals, this compares the slave's act id with the separately passed
        /// masterId rather than with the master's own act id. It returns false when either relation
        /// is null.
        /// </summary>
        public static bool Equals(int masterId, LegalActSectionRelation master, LegalActSectionRelation slave)
        {
            if ((master != null) && (slave != null))
            {
                return (master.Type == slave.Type) &&
                       (slave.LegalActId == masterId) && (master.LegalActInstitutionId == slave.LegalActInstitutionId);
            }

            return false;
        }

        /// <summary>
        /// Name, ValidFrom and Superiority are ignored, so a master entry and a slave entry for the
        /// same act and type are equal. Anything that is not a relation, including null, falls back
        /// to reference equality and gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is LegalActSectionRelation)
            {
                var l = (LegalActSectionRelation)obj;
                return (l.Type == this.Type) &&
                       (l.LegalActId == this.LegalActId) && (l.LegalActInstitutionId == this.LegalActInstitutionId);
            }

            return base.Equals(obj);
        }
    }
}
