/*
 * Defines the view that shows a request's legal acts and raises events when the user adds, deletes
 * or selects an act.
 */
namespace Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls
{
    using System;
    using System.Collections.Generic;
    using Solmeren.CommonClasses;
    using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

    public interface IRequestContentControlView : IBaseRequestControl
    {
        event EventHandler<System.EventArgs> AppendLegalAct;

        event EventHandler<EventArgs<ILegalActInfo>> DeleteLegalAct;

        event EventHandler<EventArgs<ILegalActInfo>> LegalActSelected;

        bool CanAddLegalAct
        {
            set;
        }

        bool CanRemoveLegalAct
        {
            set;
        }

        /// <summary>
        /// Write-only, so the view can't be asked for its list; the presenter must keep its own
        /// copy.
        /// </summary>
        IEnumerable<ILegalActInfo> LegalActs
        {
            set;
        }
        
        void SetRequestMode();

        void SetWithdrawMode();
    }
}
