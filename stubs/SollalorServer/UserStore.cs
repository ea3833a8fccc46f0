// Stand-in for the Sollalor REST services, written for this project: the accounts and sessions behind
// sign-in. users.json in the data folder holds the accounts (login, salted PBKDF2 password hash,
// institution, roles, forced password change); sessions live in memory while the server runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Web.Script.Serialization;

namespace SollalorServer
{
    public class UserStore
    {
        public const string Anonymous = "Anonymous";

        public class Account
        {
            public string Login { get; set; }
            public string Salt { get; set; }
            public string PasswordHash { get; set; }
            public int InstitutionId { get; set; }
            public bool ForceChangePassword { get; set; }
            public List<string> Roles { get; set; }
        }

        public class Session
        {
            public Guid Token { get; set; }
            public string Bearer { get; set; }
            public Account Account { get; set; }
            public int InstitutionId { get; set; }
        }

        private readonly string file;
        private readonly object sync = new object();
        private readonly JavaScriptSerializer json = new JavaScriptSerializer();
        private readonly List<Account> accounts;
        private readonly Dictionary<Guid, Session> sessions = new Dictionary<Guid, Session>();

        public UserStore(string dataDirectory)
        {
            file = Path.Combine(dataDirectory, "users.json");
            accounts = File.Exists(file) ? json.Deserialize<List<Account>>(File.ReadAllText(file)) : new List<Account>();
        }

        private static string Hash(string salt, string password)
        {
            using (var kdf = new Rfc2898DeriveBytes(password ?? string.Empty, Convert.FromBase64String(salt), 10000))
                return Convert.ToBase64String(kdf.GetBytes(32));
        }

        /// <summary>Adds the account or replaces the one of the same login, and saves users.json.</summary>
        public void AddUser(string login, string password, int institutionId, bool forceChangePassword, params string[] roles)
        {
            var salt = new byte[16];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(salt);
            var account = new Account { Login = login, Salt = Convert.ToBase64String(salt), InstitutionId = institutionId, ForceChangePassword = forceChangePassword, Roles = roles.ToList() };
            account.PasswordHash = Hash(account.Salt, password);
            lock (sync)
            {
                accounts.RemoveAll(a => string.Equals(a.Login, login, StringComparison.OrdinalIgnoreCase));
                accounts.Add(account);
                File.WriteAllText(file, json.Serialize(accounts));
            }
        }

        /// <summary>A session for the login and password in the given institution; null when they do not match.</summary>
        public Session LogIn(string login, string password, int institutionId)
        {
            lock (sync)
            {
                var account = accounts.FirstOrDefault(a => string.Equals(a.Login, login, StringComparison.OrdinalIgnoreCase));
                if (account == null || account.InstitutionId != institutionId || Hash(account.Salt, password) != account.PasswordHash)
                    return null;
                return Open(account, institutionId, Guid.NewGuid().ToString("N"));
            }
        }

        /// <summary>An anonymous session in an institution that has accounts; null for an unknown institution.</summary>
        public Session LogInAnonymous(int institutionId)
        {
            lock (sync)
                return accounts.Any(a => a.InstitutionId == institutionId) ? Open(null, institutionId, null) : null;
        }

        private Session Open(Account account, int institutionId, string bearer)
        {
            var session = new Session { Token = Guid.NewGuid(), Bearer = bearer, Account = account, InstitutionId = institutionId };
            sessions[session.Token] = session;
            return session;
        }

        public Session ByToken(Guid token)
        {
            lock (sync)
            {
                Session session;
                return sessions.TryGetValue(token, out session) ? session : null;
            }
        }

        public Session ByBearer(string bearer)
        {
            lock (sync)
                return sessions.Values.FirstOrDefault(s => s.Bearer != null && s.Bearer == bearer);
        }
    }
}
