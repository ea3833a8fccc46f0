/*
 * Uploads one file to the server in numbered chunks, then asks the server to merge them.
 * UploadDocumentFile gets the bytes from disk or from the caller and has CreatePackageInfoFromFile
 * plan the parts. It sends each part through FilPublishSrvice and then requests the merge.
 * Progress text from the publish service and from this class reaches subscribers through the
 * notifyProgress event, but only when notifyProgressOn was set at construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VELVENEX.Editor.Services.RestApi.FileUpload.Models;
using VELVENEX.Editor.Services.RestApi.Publish;

namespace VELVENEX.Editor.Services.RestApi.FileUpload
{
    public class FileUploadSrvice : IFileUploadSrvice
    {
        private bool notifyProgressOn;
        private FilPublishSrvice filePublishService;
        private ServerAddresManager addresManager;
        private Guid _token;

        public delegate void NotifyProgres(string tekst);
        public event NotifyProgres notifyProgress;

        public void onNotifityProgress(string tekst)
        {
            notifyProgress?.Invoke(tekst);
        }

        public FileUploadSrvice(IHttpClientProvider httpClientProvider, bool notifyProgressOn = true, ServerAddresManager addresManager = null, Guid _token = default(Guid))
        {
            this.addresManager = addresManager;
            this._token = _token;


            // This flag controls both the event wiring below and the progress flag passed with
            // every part and the merge call.
            this.notifyProgressOn = notifyProgressOn;
            filePublishService = new FilPublishSrvice(httpClientProvider);
            // Forwarding is wired only here, so changing notifyProgressOn afterwards does not
            // subscribe or unsubscribe it.
            if(notifyProgressOn) { filePublishService.notifyProgress += onNotifityProgress; }
        }

        public SendFileResponsStatus UploadDocumentFile(int institutionId, string filePath)
        {
            return UploadDocumentFile(institutionId, filePath, false);
        }

        /// <summary>
        /// If no bytes are available, neither from the array nor from an existing file, nothing is
        /// sent and the new, untouched status object is returned.
        /// </summary>
        public SendFileResponsStatus UploadDocumentFile(int institutionId, string filePath, bool byteArrayAsParameter, byte[] fileAsBytes = null)
        {
            byte[] fileBytes = null;
            var sendFileAttachmentResponsStatus = new SendFileResponsStatus();

            if (byteArrayAsParameter)
            {
                fileBytes = fileAsBytes;
            }

            // An existing file at filePath replaces any bytes the caller passed, so filePath is
            // read even when byteArrayAsParameter is true.
            if (File.Exists(filePath))
            {
                // This FileStream constructor opens with read-write access, which fails on a
                // read-only file, so the flag is cleared on the file itself and stays cleared.
                FileAttributes attributes = File.GetAttributes(filePath);
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    attributes = RemoveAttribute(attributes, FileAttributes.ReadOnly);
                    File.SetAttributes(filePath, attributes);
                }
                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                {
                    fileBytes = new byte[fs.Length];
                    fs.Read(fileBytes, 0, fileBytes.Length);
                }
            }

            if (fileBytes != null)
            {
                string name = Path.GetFileName(filePath);

                name = FileNameExtension.ShortenFileName(name);

                var fileDescriptor = CreatePackageInfoFromFile(fileBytes, name);
                int writedBytes = 0;
                foreach (var filePart in fileDescriptor.Parts)
                {
                    writedBytes += filePart.Size;
                    byte[] fileByteFragment = new byte[filePart.Size];

                    // The part's offset is (PartNr - 1) times PartSize. For a 2.5 MiB file the
                    // third part starts at 2097152 and copies 524288 bytes.
                    Array.Copy(fileBytes, (filePart.PartNr - 1) * fileDescriptor.PartSize, fileByteFragment, 0, filePart.Size);
                    filePart.FileName = fileDescriptor.FileName;
                    filePart.FilePartContent = fileByteFragment;
                    filePart.NrOFAllParts = fileDescriptor.Parts.Count;
                    filePart.UploadTempFolder = filePart.UploadTempFolder;

                    // Parts are sent in order. The first failed part ends the upload, and the
                    // merge is never requested.
                    sendFileAttachmentResponsStatus = filePublishService.SendFilePartToSollalor(filePart, institutionId, notifyProgressOn);
                    if (!sendFileAttachmentResponsStatus.IsSucces)
                    {
                        return sendFileAttachmentResponsStatus;
                    }
                }

                // The server is asked to join the parts only after every part has been accepted.
                sendFileAttachmentResponsStatus = filePublishService.OnUploadCompleteMergeFile(institutionId, fileDescriptor, notifyProgressOn);
                if (sendFileAttachmentResponsStatus.IsSucces)
                {
                    if(notifyProgressOn){onNotifityProgress( "Wysłano załącznik do dokumentu"); }
                }
                else
                {
                    if(notifyProgressOn){onNotifityProgress("Błąd przy wysyłaniu załącznika do dokumentu");}
                    sendFileAttachmentResponsStatus.Message = "Błąd przy wysyłaniu załącznika do dokumentu";
                }
            }

            return sendFileAttachmentResponsStatus;
        }

        /// <summary>
        /// Splits the byte count into parts of partSize, 1 MiB by default or when partSize is not
        /// positive. Every part is full size except possibly the last.
        /// </summary>
        private PackageInfo CreatePackageInfoFromFile(byte[] packageBytes, string fileName, int partSize = 1024 * 1024)
        {
            PackageInfo pi = new PackageInfo();
            int sizeoframentu = partSize > 0 ? partSize : (1024 * 1024);

            pi.PartSize = sizeoframentu;
            // All parts share this folder name, the first 15 characters of a new GUID followed by
            // the file name, so each upload gets its own server-side location.
            pi.UploadTempFolder = Guid.NewGuid().ToString().Substring(0, 15) + fileName;
            pi.FileName = fileName;
            pi.TotalSize = packageBytes.Length;
            // For an empty array Parts is never set, so it stays at whatever PackageInfo
            // initializes it to.
            if (packageBytes != null && packageBytes.Length > 0)
            {
                pi.Parts = new List<PackagePart>();
                int writedBytes = 0;
                int part = 1;
                while (writedBytes < packageBytes.Length)
                {
                    PackagePart prt = new PackagePart();
                    prt.PartNr = part;
                    prt.FileName = fileName;
                    prt.UploadTempFolder = pi.UploadTempFolder;
                    part++;
                    // The last part takes only the remaining bytes. For 2621440 bytes the sizes
                    // are 1048576, 1048576 and 524288.
                    prt.Size = packageBytes.Length - writedBytes >= sizeoframentu ? sizeoframentu : (packageBytes.Length - writedBytes);
                    writedBytes += prt.Size;
                    pi.Parts.Add(prt);
                }
            }

            return pi;
        }

        FileAttributes RemoveAttribute(FileAttributes attributes, FileAttributes attributesToRemove)
        {
            // Clears only the given flags with a bitwise AND of their complement, so all other
            // attributes are kept.
            return attributes & ~attributesToRemove;
        }
    }
}
