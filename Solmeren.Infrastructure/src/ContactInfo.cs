/*
 * Holds phone, fax and email as a non-persisted repository object; only the email is validated.
 */
using System;
using Solmeren.Core.RepositoryFramework;
using Solmeren.CommonClasses.Validation;
using DevExpress.Xpo;

namespace Solmeren.Infrastructure
{
    [NonPersistent]
    public class ContactInfo : XPRepositoryObject<ContactInfo>
    {

        public string Phone { get; set; }

        public string Fax { get; set; }

        public string Email { get; set; }

        public ContactInfo()
            : this(Session.DefaultSession)
        {
        }

        public ContactInfo(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// A null or empty email passes. A non-empty one that the Validator rejects throws
        /// ValidationException with the Validator's message, and phone and fax are never checked.
        /// </summary>
        public override void Validate()
        {
            string message = string.Empty;
            if (!string.IsNullOrEmpty(Email))
            {
                if (!Validator.ValidateEmailAddress(Email, out message))
                {
                    throw new ValidationException(message);
                }
            }
        }
    }
}
