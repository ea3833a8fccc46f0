/*
 * Concrete request whose symbol and fixed description text are the only things it adds to the base
 * request.
 */
namespace Solmeren.OfficeMailbox.Request
{
    public sealed class GeneralRequest : BaseRequest
    {
        /// <summary>
        /// The symbol constant belongs to the base class and differs from the one ESPGeneralRequest
        /// returns.
        /// </summary>
        public override string Symbol
        {
            get
            {
                return GENERAL_REQUEST_SYMBOL;
            }
        }

        protected override string DocumentDescriptionDescription
        {
            get
            {
                return "Wniosek sprawy ogólnej";
            }
        }
    }
}
