// Stand-in for the Sollalor REST services, written for this project: the institutions' own registers, read
// from the data folder. institutions.json holds the institutions (Id, Name, Type, address, contacts, Bip, Www),
// legislativebodies.json their legislative bodies (Id, InstitutionId, Name), collections.json their act
// collections (Id, InstitutionId, Name, DisplayName, Content, LegislativeBodyId: the body whose acts it holds)
// and journal.json the positions of the official journals (Symbol, Year, Number, Position, Title,
// PublicationDate, ActPublicationAddress, LegalActType), which the journal-migration service looks up.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;

namespace SollalorServer
{
    public class Catalog
    {
        private readonly string root;
        private readonly JavaScriptSerializer json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

        public Catalog(string dataDirectory)
        {
            root = dataDirectory;
        }

        /// <summary>The entries of a data file (read on each call, so edits apply at once); none when it is missing.</summary>
        private List<Dictionary<string, object>> Read(string fileName)
        {
            var path = Path.Combine(root, fileName);
            return File.Exists(path) ? json.Deserialize<List<Dictionary<string, object>>>(File.ReadAllText(path)) : new List<Dictionary<string, object>>();
        }

        private static int Int(Dictionary<string, object> entry, string key)
        {
            object value;
            return entry.TryGetValue(key, out value) && value != null ? Convert.ToInt32(value) : 0;
        }

        public Dictionary<string, object> Institution(int institutionId)
        {
            return Read("institutions.json").FirstOrDefault(i => Int(i, "Id") == institutionId);
        }

        public List<Dictionary<string, object>> LegislativeBodies(int institutionId)
        {
            return Read("legislativebodies.json").Where(b => Int(b, "InstitutionId") == institutionId).ToList();
        }

        public List<Dictionary<string, object>> Collections(int institutionId)
        {
            return Read("collections.json").Where(c => Int(c, "InstitutionId") == institutionId).ToList();
        }

        /// <summary>The institution's legislative body of that name (case ignored); null when it has none.</summary>
        public Dictionary<string, object> LegislativeBodyNamed(int institutionId, string name)
        {
            return LegislativeBodies(institutionId).FirstOrDefault(b => string.Equals(Convert.ToString(b["Name"]), (name ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Ids of the institution's collections that hold the acts of the given legislative body.</summary>
        public IEnumerable<int> CollectionsOf(int institutionId, int legislativeBodyId)
        {
            return Collections(institutionId).Where(c => Int(c, "LegislativeBodyId") == legislativeBodyId).Select(c => Int(c, "Id"));
        }

        /// <summary>The act at the journal's position; null when the journal has none there.</summary>
        public Dictionary<string, object> JournalPosition(string symbol, int year, int number, int position)
        {
            return Read("journal.json").FirstOrDefault(p => string.Equals(Convert.ToString(p["Symbol"]), symbol, StringComparison.OrdinalIgnoreCase)
                && Int(p, "Year") == year && Int(p, "Number") == number && Int(p, "Position") == position);
        }
    }
}
