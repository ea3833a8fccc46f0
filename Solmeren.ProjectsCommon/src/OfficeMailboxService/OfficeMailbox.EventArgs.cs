using System;
using System.ComponentModel;

namespace Solmeren.ProjectsCommon.OfficeMailboxService {

    // Results of the office-mailbox web service calls named by the delegates in OfficeMailbox.Reference.cs.
    public partial class DownloadCompletedEventArgs : AsyncCompletedEventArgs {
        internal DownloadCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class GetMaxRequestLengthCompletedEventArgs : AsyncCompletedEventArgs {
        internal GetMaxRequestLengthCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class GetNotificationsCompletedEventArgs : AsyncCompletedEventArgs {
        internal GetNotificationsCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class GetProposalDataCompletedEventArgs : AsyncCompletedEventArgs {
        internal GetProposalDataCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class GetProposalIdCompletedEventArgs : AsyncCompletedEventArgs {
        internal GetProposalIdCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class NeedToUpdateCompletedEventArgs : AsyncCompletedEventArgs {
        internal NeedToUpdateCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class SaveProposalCompletedEventArgs : AsyncCompletedEventArgs {
        internal SaveProposalCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class SaveProposal2CompletedEventArgs : AsyncCompletedEventArgs {
        internal SaveProposal2CompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class SaveProposal3CompletedEventArgs : AsyncCompletedEventArgs {
        internal SaveProposal3CompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
}
