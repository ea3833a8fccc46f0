/*
 * Fills and reads back the request header: number, date, signer name and position, sender and
 * recipient. When the master raises SetupInfoControl, Setup runs once through the master's async
 * runner, fetching recipient, sender and issue ID and building the RequestInfo. When the master
 * reports the GetInfo process completed, the view is filled from that object and validated.
 * Reading the RequestInfo property first copies the view's current values back into it.
 */
namespace Solmeren.OfficeMailbox.Forms.Presentation.Controls
{
    using System;
    using System.Linq;
    using System.Xml.Linq;
    using Solmeren.CommonClasses;
    using Solmeren.Core.UI;
    using Solmeren.OfficeMailbox.Forms.Presentation.Views;
    using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
    using Solmeren.OfficeMailbox.Request;
    using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
    using Solmeren.Security;

    public class
        RequestInfoControlPresenter : BaseControlPresenter<IRequestInfoControlView, IMasterPresenter>
    {
        RequestInfo requestInfo;
        User employee;
        Institution recipient;
        Institution sender;
        int? issueId;
        /// <summary>
        /// Set once the first async setup ends, so later SetupInfoControl events do nothing.
        /// </summary>
        bool isInitialized;


        public WizardTypes RequestType {
            get {
                if (Master.IsNotNull()) {
                    return Master.RequestType;
                }
                // Without a master, the request type defaults to Lapx.
                return WizardTypes.Lapx;
            }
        }

        public RequestInfo RequestInfo {
            get {
                // Copies the edited view values in first, so callers get what the user typed;
                // requestInfo must already be built by Setup.
                SetProperties();
                return requestInfo;
            }
        }

        public RequestInfoControlPresenter(IRequestInfoControlView view, IMasterPresenter master)
            : base(view, master) {
            // Without a master, no events are subscribed and the control is never set up.
            if (Master.IsNotNull()) {
                Master.SetupInfoControl += Master_SetupInfoControl;
                Master.AsyncProcessCompleted += Master_AsyncProcessCompleted;
            }
        }

        private void SetView() {
            View.Number = requestInfo.Number;
            View.Date = requestInfo.Date;
            // When the legislator config exists, signer name and position come from its first
            // EditorSettings element instead of the employee; if that element is missing, those
            // fields are left as they were.
            var config = Solmeren.Common.Utils.GetLegislatorConfig();
            if (config != null) {
                var gdlElement = (from xe in config.Descendants()
                                  where xe.Name.LocalName == "EditorSettings"
                                  select xe).FirstOrDefault();
                if (gdlElement != null) {
                    View.LastName = gdlElement.Element(XName.Get("RequestSurname")).Value();
                    View.FirstName = gdlElement.Element(XName.Get("RequestFirstName")).Value();
                    View.Position = gdlElement.Element(XName.Get("RequestFunction")).Value();
                }
            }
            else {
                View.LastName = requestInfo.Employee.LastName;
                View.FirstName = requestInfo.Employee.FirstName;
                View.Position = string.Empty;
            }
            View.SetSender(requestInfo.Sender);
            View.SetRecipient(requestInfo.Recipient);
        }

        private void SetProperties() {
            requestInfo.Number = View.Number;
            requestInfo.Date = View.Date;
            requestInfo.Employee.LastName = View.LastName;
            requestInfo.Employee.FirstName = View.FirstName;
            // Replaces any existing roles with a single role whose name is the position text.
            requestInfo.Employee.Roles = new Role[1];
            requestInfo.Employee.Roles[0] = new Role { RoleName = View.Position };
        }

        private Institution GetRecipient() {
            // Fetched once and cached; a failure is swallowed and null returned, and since the
            // field stays null the next call tries again. GetEmployee, GetSender and GetIssueId
            // work the same way.
            if (recipient == null) {
                try {
                    recipient = Master.GetRecipient();
                }
                catch { }
            }
            return recipient;
        }

        private User GetEmployee() {
            if (employee == null) {
                try {
                    employee = Master.GetEmployee();
                }
                catch { }
            }
            return employee;
        }

        private Institution GetSender() {
            if (sender == null) {
                try {
                    sender = Master.GetSender();
                }
                catch { }
            }
            return sender;
        }

        private int? GetIssueId() {
            if (!issueId.HasValue) {
                try {
                    issueId = Master.GetIssueId();
                }
                catch { }
            }
            return issueId;
        }

        protected override bool IsValid() {
            // Every text field must be non-blank after trimming, the date must be set, and
            // recipient and sender must be obtainable, which may call the master.
            return !string.IsNullOrEmpty(View.FirstName.Trim()) &&
                !string.IsNullOrEmpty(View.LastName.Trim()) &&
                !string.IsNullOrEmpty(View.Position.Trim()) &&
                !string.IsNullOrEmpty(View.Number.Trim()) &&
                View.Date != DateTime.MinValue &&
                GetRecipient() != null &&
                GetSender() != null;
        }

        private void Setup() {
            if (requestInfo == null) {
                try {
                    recipient = GetRecipient();
                    if (recipient == null) {
                        throw new Exception("Błąd pobrania danych instytucji odbiorczej!");
                    }
                    sender = GetSender();
                    if (sender == null) {
                        throw new Exception("Błąd pobrania danych instytucji nadawczej!");
                    }
                    issueId = GetIssueId();
                    if (!issueId.HasValue) {
                        throw new Exception("Błąd pobrania numeru wniosku na UPE!");
                    }
                }
                catch (Exception e) {
                    Solmeren.Common.SolmerenLogger.Log(Solmeren.Common.ErrorLevels.Fatal, e);
                    View.ShowErrorMessage(e.Message);
                    return;
                }
                requestInfo = new RequestInfo(issueId.Value,
                    GetEmployee(), GetSender(), GetRecipient());
                // New requests start dated now; SetView then shows this date.
                requestInfo.Date = DateTime.Now;
            }
        }

        void Master_SetupInfoControl(object sender, EventArgs e) {
            if (!isInitialized) {
                AsyncProcessDelegate asyncProcess = () => {
                    Setup();
                    // Set even when Setup returned early after an error, so setup is attempted
                    // only once.
                    isInitialized = true;
                };
                Master.AsyncPrecess(asyncProcess, AsyncSources.GetInfo);
            }
        }

        void Master_AsyncProcessCompleted(object sender, EventArgs<AsyncSources> e) {
            // Reacts only to the GetInfo process and only if Setup built requestInfo; validation
            // runs after the view is filled so OnValidate reflects the loaded values.
            if (e.Entity == AsyncSources.GetInfo && requestInfo != null) {
                SetView();
                ValidateInput();
            }
        }
    }
}
