/*
 * Sends a support notification and its file attachments to a remote support service. A caller
 * creates a Reporting with a notification type, an application and proxy settings, and must call
 * CreateHeader before sending. It may then queue existing files with AddAttachment and calls
 * SendNotifcation. Sending first registers the header, which yields a task id, then uploads each
 * attachment in chunks tagged with that id. One SupportServiceProxy is created on first use and
 * shared by the notification and all uploads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Solmeren.ProjectsCommon.SupportServices;
using Solmeren.ProjectsCommon.Services;
using Solmeren.CommonClasses.Networking;
using Solmeren.Common;
using Solmeren.Common.Responses;
using Solmeren.CommonClasses.Validation;

namespace Solmeren.ProjectsCommon.Report
{
    public class Reporting
    {
        private SupportServiceProxy proxy;
        private ProxySettings settings;
        /// <summary>
        /// Paths queued by AddAttachment; existence is checked only when a path is queued, so a
        /// file removed later is skipped at send time.
        /// </summary>
        private List<string> attachments;
        private NotifyType type;
        private AppType application;

        public NotifyHeaders Header { get; private set; }

        /// <summary>
        /// Id returned by the service for the last successful notification; every chunk upload is
        /// tied to it.
        /// </summary>
        public int TaskId { get; private set; }

        public Reporting(NotifyType type, AppType application, ProxySettings settings)
        {
            this.settings = settings;
            this.type = type;
            this.application = application;
            attachments = new List<string>();
        }

        /// <summary>
        /// Any failure, including a null path or the missing-file case itself, surfaces as a
        /// ValidationException carrying the original message; otherwise it always returns true.
        /// </summary>
        public bool AddAttachment(string path)
        {
            try
            {
                FileInfo fi = new FileInfo(path);
                if (!fi.Exists)
                    throw new ValidationException("Podany plik nie istnieje!");
                attachments.Add(path);
                return true;
            }
            catch (Exception ex)
            {
                throw new ValidationException(ex.Message, ex.InnerException);
            }
        }

        public ActionResult SendNotifcation()
        {
            return SendNotifcation(string.Empty);
        }

        /// <summary>
        /// An empty email skips address validation, and the parameterless overload relies on this.
        /// A failed notification result is returned as it is; upload problems are only logged, so a
        /// successful notification still returns success.
        /// </summary>
        public ActionResult SendNotifcation(string email)
        {
            Validate(email);
            SupportServiceProxy proxy = GetProxy();
            // The email is written into the stored header, so it stays there for later sends.
            Header.Email = email;
            var nrResult = proxy.Notifiy(Header, type, application);
            if (nrResult.Success)
            {
                TaskId = nrResult.TaksId;
                foreach (string attachment in attachments)
                {
                    // Each attachment is uploaded from a copy with a random GUID name in the same
                    // directory, and that copy is deleted afterwards; a failed delete is logged.
                    string fileName = Path.Combine(Path.GetDirectoryName(attachment), Guid.NewGuid() + Path.GetExtension(attachment));
                    FileInfo fi = new FileInfo(attachment);
                    if (fi.Exists)
                    {
                        fi.CopyTo(fileName);
                        string originalName = fi.Name;

                        SendFile(fileName, originalName, TaskId);

                        try { File.Delete(fileName); }
                        catch (Exception ex) { SolmerenLogger.Log(ErrorLevels.Error, ex); }
                    }
                }
            }
            else return nrResult;
            return ActionResult.CreateSuccess();
        }
        
        public void CreateHeader(string subject, ProductInfo productInfo, string login, string dbName, string supplier, 
            string[] message)
        {
            NotifyHeaders result = new NotifyHeaders();
            result.UserApplicationVersion = string.Format("{0} (Wersja {1} {2} {3})", new object[] {
                productInfo.ProductName,
                productInfo.ProductVersion,
                productInfo.AssemblyInfo.Version,
                productInfo.AssemblyInfo.InformationalVersion});
            result.Subject = subject;
            result.SysId = dbName;
            result.Login = login;
            result.Supplier = supplier;

            StringBuilder sb = new StringBuilder();
            // Each message line is followed by a newline; a null array throws here.
            foreach (string s in message)
            {
                sb.AppendLine(s);
            }
            result.AdditionalComments = sb.ToString();

            // Validation runs before assignment, so a rejected header leaves any earlier Header in
            // place.
            ValidateHeader(result);
            Header = result;
        }

        #region IPrivates

        /// <summary>
        /// Uploads the file in slices of at most 64 KiB, passing each slice with its starting
        /// offset and the total length. For 150000 bytes the slices are 65536 at 0, 65536 at 65536,
        /// then 18928 at 131072; the next read asks for 0 bytes, returns 0 and ends the loop. An
        /// empty file uploads nothing, and exceptions are logged rather than thrown.
        /// </summary>
        private void SendFile(string fileName, string originalFileName, int taskId)
        {
            using (var file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                int bufferSize = 65536;    // 64KiB
                int offset = 0;
                int fileLength = file.Length.ToInt();

                // Small files get a buffer exactly their size, so a single slice is sent.
                if (fileLength < bufferSize) bufferSize = fileLength;
                    byte[] buffer = new byte[bufferSize];

                try
                {
                    var readedBytes = file.Read(buffer, 0, bufferSize);
                    while (readedBytes > 0)
                    {
                        GetProxy().UploadFile(fileName, originalFileName, buffer, offset, fileLength, taskId);
                        offset += readedBytes;

                        // The final buffer is sized to the remaining byte count rather than the
                        // full slice size.
                        if (fileLength - offset >= bufferSize)
                        {
                            buffer = new byte[bufferSize];
                            readedBytes = file.Read(buffer, 0, bufferSize);
                        }
                        else
                        {
                            buffer = new byte[fileLength - offset];
                            readedBytes = file.Read(buffer, 0, fileLength - offset);
                        }
                    }
                }
                catch (Exception ex)
                {
                    SolmerenLogger.Log(ErrorLevels.Error, ex);
                }
            }
        }

        private void Validate(string email)
        {
            if (Header == null) throw new ValidationException("Nie utowrzono nagłówka wiadomości!");
            if (!string.IsNullOrEmpty(email) && !Validator.ValidateEmailAddress(email, out string message)) throw new ValidationException("Adres e-mail jest nieprawidłowy!");
        }

        private void ValidateHeader(NotifyHeaders header)
        {
            if (string.IsNullOrEmpty(header.Subject)) throw new ValidationException("Nie wybrano tytułu!");
            if (string.IsNullOrEmpty(header.UserApplicationVersion)) throw new ValidationException("Nie podano informacji o produkcie!");
        }

        /// <summary>
        /// Creates the service proxy on first use and returns the same instance afterwards.
        /// </summary>
        private SupportServiceProxy GetProxy()
        {
            if (proxy == null)
                proxy = new SupportServiceProxy(settings);
            return proxy;
        }

        #endregion
    }
}
