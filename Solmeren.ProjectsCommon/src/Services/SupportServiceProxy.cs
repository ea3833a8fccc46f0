/*
 * Wraps the SupportService client so callers get results instead of exceptions. Notifiy turns a
 * missing header or any thrown error into a failed result, and UploadFile turns errors into false,
 * logging the exception in both cases.
 */
using System;
using Solmeren.Common;
using Solmeren.CommonClasses.Networking;
using Solmeren.ProjectsCommon.SupportServices;

namespace Solmeren.ProjectsCommon.Services
{
    public class SupportServiceProxy
    {
        private SupportService proxy;

        public SupportServiceProxy(ProxySettings settings)
        {
            proxy = new SupportService();
            proxy.Proxy = settings.GetProxy();
            // Every call made through this client uses a timeout of 180000.
            proxy.Timeout = 180000;
        }

        public SupportServiceNofifyResut Notifiy(NotifyHeaders header, NotifyType type, AppType application)
        {
            try
            {
                if (header != null)
                {
                    int taskId = -1;
                    proxy.NewNotification(header, type, application, out taskId);
                    return SupportServiceNofifyResut.CrateNotify(taskId);
                }
            }
            catch (Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Error, ex);
                return SupportServiceNofifyResut.CrateNotify(ex.Message);
            }
            // Reached only when header is null, since every other path returns inside the try or
            // the catch.
            return SupportServiceNofifyResut.CrateNotify("Nie utworzono nagłówka wiadomości!");
        }

        public bool UploadFile(string fileName, string orginalFileName, byte[] buffer, long offset, long fileSize, int taskOid)
        {
            try
            {
                // offset and fileSize are passed through unchanged; Reporting sends the chunk's
                // start position and the whole file length.
                return proxy.UploadFile(fileName, orginalFileName, buffer, offset, fileSize, taskOid);
            }
            catch(Exception ex)
            {
                SolmerenLogger.Log(ErrorLevels.Error, ex);
            }
            return false;
        }
    }
}
