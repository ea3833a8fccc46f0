/*
 * Result of registering a support notification: an ActionResult that also carries the task id the
 * service assigned. The protected constructor leaves creation to the two factories, one for
 * success with an id and one for failure with a message.
 */
using System.Runtime.Serialization;
using Solmeren.Common;
using Solmeren.Common.Responses;

namespace Solmeren.ProjectsCommon.Services
{
    [DataContract]
    public class SupportServiceNofifyResut : ActionResult
    {
        [DataMember]
        public int TaksId { get; protected set; }

        protected SupportServiceNofifyResut()
        {

        }

        public static SupportServiceNofifyResut CrateNotify(int taksId)
        {
            return new SupportServiceNofifyResut() { Success = true, TaksId = taksId };
        }

        public static SupportServiceNofifyResut CrateNotify(string message)
        {
            return new SupportServiceNofifyResut() { Success = false, Message = message };
        }
    }
}
