/*
 * Carries a request's id, number and date together with the employee, sender and recipient, and
 * refuses construction when any of the last three is null.
 */
using System;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;

namespace Solmeren.OfficeMailbox.Request
{
    public sealed class RequestInfo
    {
        public int Id { get; set; }

        public string Number { get; set; }

        public DateTime Date { get; set; }

        /// <summary>
        /// Employee, Sender and Recipient have private setters, so the constructor's null checks
        /// hold for the object's whole life; Number and Date stay at their defaults until set.
        /// </summary>
        public User Employee { get; private set; }

        public Institution Sender { get; private set; }

        public Institution Recipient { get; private set; }

        public RequestInfo(int id, User employee, Institution sender, Institution recipient)
        {
            if (employee == null)
            {
                throw new Exception("Nie podano danych pracownika!");
            }
            if (sender == null)
            {
                throw new Exception("Nie podano danych nadawcy!");
            }
            if (recipient == null)
            {
                throw new Exception("Nie podano danych odbiorcy!");
            }

            this.Id = id;
            this.Employee = employee;
            this.Sender = sender;
            this.Recipient = recipient;
        }
    }
}
