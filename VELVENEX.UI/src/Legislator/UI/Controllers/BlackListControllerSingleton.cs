/*
 * Checks a licence key against a remote blacklist and caches each answer in a local file. Validate
 * loads the cache on first use through LoadData, which reads a hex-encoded file and decodes it
 * with BinaryToString before deserializing. It answers from a cached entry when one applies;
 * otherwise it asks KeyController, records the answer with the current time and saves the whole
 * list. The BlackList property is the in-memory cache shared by all calls.
 */
using Solmeren.Common;
using Solmeren.CommonClasses.Networking;
using Solmeren.Crm.Client;
using Solmeren.Crm.Client.Common;
using Solmeren.Extensions.Json;
using Legislator.DependencyInjection;
using Legislator.UI.Models;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace Legislator.UI.Controllers
{
    public class BlackListControllerSingleton : IBlackListControllerSingleton
    {
        public BlackList BlackList { get; private set; }

        public BlackListControllerSingleton()
        {
        }

        /// <summary>
        /// Returns false only when the key is blacklisted, with message carrying the server's or
        /// the cached text. When the check cannot be made (no connection or any exception), the key
        /// counts as valid, nothing is added and the file is not rewritten.
        /// </summary>
        public bool Validate(string key, out string message)
        {
            bool isLicenceValid = true;
            bool populate = true;
            message = String.Empty;

            // An empty list also triggers a reload, so the file is read again on every call until
            // the list holds an entry.
            if (BlackList.IsNull() || BlackList.Count == 0)
            {
                BlackList = LoadData();
            }

            var item = BlackList.Where(x => x.Key == key).FirstOrDefault();
            // Only valid entries expire: a positive answer is trusted for the calendar day it was
            // stored, so an entry from 23:59 is checked again at 00:01, while blacklisted entries
            // stay cached.
            if (item.IsNotNull() && item.IsValid)
            {
                // Compares current-culture short date strings, that is, calendar days on the local
                // clock.
                if (item.Date.ToShortDateString() != DateTime.Now.ToShortDateString())
                {
                    BlackList.RemoveAll(x => x.Key == key);
                    item = null;
                }
            }

            if(item.IsNotNull())
            {
                isLicenceValid = item.IsValid;
                message = item.MessageText;
                return isLicenceValid;
            }


            using (KeyController controller = new KeyController())
            {
                try
                {
                    // Uses the system proxy for the reachability check; a failed check throws, so
                    // it joins the same catch path as a failed request.
                    if (InternetHelper.IsConnected(WebRequest.GetSystemWebProxy()))
                    {
                        LicenseValidationResponse response = controller.CheckLicenseKey(key);

                        if (response.IsLicenceOnBlackList)
                        {
                            isLicenceValid = false;
                            message = response.Message;
                        }
                        // The answer is cached whether or not the key is blacklisted, with IsValid
                        // the inverse of IsLicenceOnBlackList.
                        BlackList.Add(new BlackListItem()
                        {
                            IsValid = !response.IsLicenceOnBlackList,
                            Key = key,
                            MessageText = response.Message,
                            Date = DateTime.Now
                        });
                    }
                    else
                    {
                        throw new Exception("Brak dostępu do internetu!");
                    }
                }
                catch (Exception ex)
                {
                    Utils.WriteException(ex);
                    populate = false;
                }
            }

            if (populate)
            {
                BlackList.SaveData(GetBlackListLogFilePath());
            }

            return isLicenceValid;
        }

        /// <summary>
        /// Returns an empty list when the file is missing or when reading, decoding or
        /// deserializing fails; every exception is swallowed.
        /// </summary>
        private BlackList LoadData()
        {
            try {
                string path = GetBlackListLogFilePath();
                if (path.FileExists())
                {
                    string result = File.ReadAllText(path);
                    return BinaryToString(result).DeserializeObject<BlackList>();
                }
            }


            catch
            {

            }

            return new BlackList();

        }

        /// <summary>
        /// Reads the text as hexadecimal byte pairs and decodes the bytes as UTF-8, e.g. "4142"
        /// gives bytes 0x41 0x42 and the text "AB"; an odd trailing character is ignored and a
        /// non-hex pair throws FormatException.
        /// </summary>
        private String BinaryToString(String data)
        {
            byte[] b = new byte[data.Length / 2];
            for (int i = 0; i < b.Length; i++)
            {
                b[i] = Convert.ToByte(data.Substring(i * 2, 2), 16);
            }

            return Encoding.UTF8.GetString(b);
        }

        private string GetBlackListLogFilePath()
        {
            // Resolves to a Legislator folder under the per-user local application data folder;
            // the same path is used for loading and saving.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator\\Legislator.Core.dat");
        }
    }
}
