using System;
using System.ComponentModel;

namespace Solmeren.ProjectsCommon.OfficeMailboxLoginService {

    // Results of the office-mailbox login web service calls named by the delegates in OfficeMailboxLogin.Reference.cs.
    public partial class GetInfoCompletedEventArgs : AsyncCompletedEventArgs {
        internal GetInfoCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class GetSystemsCompletedEventArgs : AsyncCompletedEventArgs {
        internal GetSystemsCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class SetDictionaryItemCompletedEventArgs : AsyncCompletedEventArgs {
        internal SetDictionaryItemCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class UserAuthCompletedEventArgs : AsyncCompletedEventArgs {
        internal UserAuthCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }

    public partial class UserAuth2CompletedEventArgs : AsyncCompletedEventArgs {
        internal UserAuth2CompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { }
    }
}
