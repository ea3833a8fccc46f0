/*
 * Declares what a backstage file-menu control offers: its owning main form, hiding the menu,
 * reopening a recent file, raising the new and import commands, and running a plugin action.
 */
using VELVENEX.Editor.Plugins;

namespace VELVENEX.UI.Controls
{
	public interface IMenuFileBackstageViewControl
	{
		VELVENEX.UI.Forms.MainForm ParentMainForm { get; }
		void HideMenu();
		void OpenRecentlyUsed(string filename);
		void RaiseNewButtonClick();
		void RaiseImportBudgetResolutionClick();
		void RaiseImportXml();
		void RaiseImportNordaria();
		void RaiseImportLapx();
		void RaiseNewAmendmentLegalAct();
		void RaiseNewTrackingChangesAmendmentLegalAct();
		void RaiseNewTj();
		void ExecutePluginAction(IPluginLegislatorAction action);
	}
}
