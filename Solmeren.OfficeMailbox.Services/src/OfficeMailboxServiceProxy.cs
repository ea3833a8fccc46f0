/*
 * Holds the office key and credentials used to reach the mailbox web service, and declares the
 * contracts for a service proxy and for its authorization data. ServiceAuthorizationData stores
 * the office key, login and encrypted password, and derives a display name and a host name from
 * the office key through two parallel switch lookups. The plain password is produced only when
 * read, by decrypting the stored value. IOfficeMailboxServiceProxy covers session start and end,
 * incoming issues, package download and transfer confirmation, institution lookups and updates,
 * and a progress event. Its StartNewSession takes an IServiceAuthorizationData, which
 * ServiceAuthorizationData implements.
 */
using System;
using System.Collections.Generic;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using Solmeren.Common.Cryptography;
using Solmeren.Common;
using Solmeren.CommonClasses;
using Solmeren.Common.Responses;

namespace Solmeren.OfficeMailbox.Services
{
    #region Proxy

    /// <summary>
    /// All properties have private setters or are computed, so an instance cannot change after
    /// construction.
    /// </summary>
    public class ServiceAuthorizationData: IServiceAuthorizationData
    {
        #region Properties

        /// <summary>
        /// Nazwa systemowa instytucji (root). Np. epoczta3_muw
        /// </summary>
        public string SystemOfficeName { get; private set; }

        public string Login { get; private set; }

        public string EncryptedPassword { get; private set; }

        
        /// <summary>
        /// Decrypts EncryptedPassword on every read and caches nothing, so any failure of the
        /// decrypt call shows up here rather than in the constructor.
        /// </summary>
        public string Password
        {
            get
            {
                return CryptographyProvider.Decrypt(EncryptedPassword);
            }
        }

        /// <summary>
        /// Nazwa instytucji (urzędu) wyświetlana w programie
        /// </summary>
        public string OfficeName
        {
            // Recomputed from SystemOfficeName on each read, as is Url below.
            get
            {
                return GetOfficeName(SystemOfficeName);
            }
        }

        public string Url
        {
            get
            {
                return GetSystemUrl(SystemOfficeName);
            }
        }
        #endregion

        /// <summary>
        /// The checks run in order (office key, login, password), and the first null or empty value
        /// throws a plain Exception with a Polish message. Only the encrypted password's presence
        /// is checked; the constructor does not try to decrypt it.
        /// </summary>
        public ServiceAuthorizationData(string systemOfficeName, string login, string encryptedpassword)
        {
             SystemOfficeName = systemOfficeName;
             Login = login;
             EncryptedPassword = encryptedpassword;

             if (string.IsNullOrEmpty(systemOfficeName))
             { 
                 throw new Exception("Nie podano nazwy serwera!");
             }

             if (string.IsNullOrEmpty(login))
             {
                 throw new Exception("Nie podano nazwy użytkowika!");
             }

             if (string.IsNullOrEmpty(encryptedpassword))
             {
                 throw new Exception("Nie podano hasła!");
             }
        }

        /// <summary>
        /// Zwraca nazwę instytucji (urzędu) wyświetlaną w programie
        /// </summary>
        public static string GetOfficeName(string systemOfficeName)
        {
            // Lowercasing makes the match ignore case, so "EPOCZTA3_MUW" and "epoczta3_muw" both
            // return "Biuro Regionalne 01". A null argument throws here, before the switch;
            // instances never pass null because the constructor rejects it, but direct static
            // callers can.
            switch (systemOfficeName.ToLower())
            {
                case "epoczta3_muw":
                    return "Biuro Regionalne 01";
                case "epoczta3_puw":
                    return "Biuro Regionalne 02";
                case "epoczta3_ouw":
                    return "Biuro Regionalne 03";
                case "epoczta3_luw":
                    return "Biuro Regionalne 04";
                case "epoczta3_duw":
                    return "Biuro Regionalne 05";
                case "epoczta3_uwl":
                    return "Biuro Regionalne 06";
                case "epoczta3_uwb":
                    return "Biuro Regionalne 07";
                case "epoczta3_suw":
                    return "Biuro Regionalne 08";
                case "epoczta3_zuw":
                    return "Biuro Regionalne 09";
                case "epoczta3_kuw":
                    return "Biuro Regionalne 10";
                case "epoczta3_uwk":
                    return "Biuro Regionalne 11";
                case "epoczta3_uwm":
                    return "Biuro Regionalne 12";
                case "epoczta3_uwp":
                    return "Biuro Regionalne 13";
                case "epoczta3_lub":
                    return "Biuro Regionalne 14";
                case "epoczta3_uww":
                    return "Biuro Regionalne 15";
                case "epoczta3_uwo":
                    return "Biuro Regionalne 16";
                case "epoczta3_kpp":
                    return "Biuro Centralne 01";
                case "epoczta3_nbp":
                    return "Biuro Centralne 02";
                case "epoczta3_minrol":
                    return "Biuro Centralne 03";
                case "epoczta3_prv":
                    return "Nortex (wer. dla klientów korporacyjnych)";
                
            }
            // Reached for any key outside the twenty cases, including an empty string.
            return "Nieznany wystawca";
        }


        /// <summary>
        /// Uses the same twenty keys as GetOfficeName. A new office must be added to both switches,
        /// or it will get a proper display name but the default host, or the reverse. Each result
        /// is a bare host name with no scheme or path.
        /// </summary>
        public static string GetSystemUrl(string systemOfficeName)
        {
            switch (systemOfficeName.ToLower())
            {
                case "epoczta3_muw":
                    return "office01.mailbox.example";
                case "epoczta3_puw":
                    return "office02.mailbox.example";
                case "epoczta3_ouw":
                    return "office03.mailbox.example";
                case "epoczta3_luw":
                    return "office04.mailbox.example";
                case "epoczta3_duw":
                    return "office05.mailbox.example";
                case "epoczta3_uwl":
                    return "office06.mailbox.example";
                case "epoczta3_uwb":
                    return "office07.mailbox.example";
                case "epoczta3_suw":
                    return "office08.mailbox.example";
                case "epoczta3_zuw":
                    return "office09.mailbox.example";
                case "epoczta3_kuw":
                    return "office10.mailbox.example";
                case "epoczta3_uwk":
                    return "office11.mailbox.example";
                case "epoczta3_uwm":
                    return "office12.mailbox.example";
                case "epoczta3_uwp":
                    return "office13.mailbox.example";
                case "epoczta3_lub":
                    return "office14.mailbox.example";
                case "epoczta3_uww":
                    return "office15.mailbox.example";
                case "epoczta3_uwo":
                    return "office16.mailbox.example";
                case "epoczta3_kpp":
                    return "central01.mailbox.example";
                case "epoczta3_nbp":
                    return "central02.mailbox.example";
                case "epoczta3_minrol":
                    return "central03.mailbox.example";
                case "epoczta3_prv":
                    return "corporate.mailbox.example";
            }
            // Unknown keys fall back to the shared base host.
            return "mailbox.example";
        }

    }

    /// <summary>
    /// Contract the rest of the program uses to talk to the mailbox service. Issue-level calls take
    /// integer issue ids, and package calls return ActionResult rather than throwing a typed
    /// result.
    /// </summary>
    public interface IOfficeMailboxServiceProxy
    {
        List<Issue> GetInstitutionIncomingIssues();
        /// <summary>
        /// filePath names the local destination for the package belonging to the issue with that
        /// id.
        /// </summary>
        ActionResult GetPackageForIssue(int IssueOid, string filePath);

        ActionResult ConfirmTransfer(PackageInfo package);
        ActionResult SetIssueStatusConfirmTransfer(int issueID, IssueStatus issuestatus, string description);
        
        Institution[] FindInstitutionByName(string institutionName);
        
        ActionResult SendPublishedJournalInfo(PublishedJournalInfo publishInfo, string email);

        event EventHandler<EventArgs<int, int>> SendProgressChanged;

        void StartNewSession(IServiceAuthorizationData authorizationData);
        void EndSession();
        void UpdateInstitutionData(Institution institution);
        Institution GetInstitutionById(int id);
        List<Institution> GetDatabaseInstitutions(bool includeBodies);
    }

    /// <summary>
    /// Exposes both the plain Password and its stored encrypted form. In ServiceAuthorizationData
    /// the plain value is derived from the encrypted one on each read.
    /// </summary>
    public interface IServiceAuthorizationData
    {
        string SystemOfficeName { get; }
        string Login { get; }
        string Password { get; }
        string EncryptedPassword { get; }
        string OfficeName { get; }
        string Url { get; }
    }
    
    #endregion
}
