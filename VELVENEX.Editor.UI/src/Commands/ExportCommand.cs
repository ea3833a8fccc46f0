/*
 * Exports the editor form's document. The command expects an ExportSaveFormat and a target path in
 * its parameters, and passes both to the form's export helper. It then calls the shared
 * ClearMemory utility.
 */
using System;
using System.IO;
using VELVENEX.Editor.UI.Forms;
using VELVENEX.Editor.Common.Commands;
using Solmeren.Common;

namespace VELVENEX.Editor.UI.Commands
{
    class ExportCommand : IDocumentCommand
    {
        public ExportCommand(EditorForm form)
        {
            Form = form;
        }

        public void Execute(params object[] parameters)
        {
			if (parameters == null)
			{
				throw new Exception("Nie przekazano parametrów do SavePdfCommand");
			}

			if (parameters.Length == 0)
			{
				throw new Exception("Nie przekazano parametrów do SavePdfCommand");
			}

			// Index 0 must hold an ExportSaveFormat, or the cast throws. Index 1 can be any
			// object, because its ToString result is used as the target path.
			ExportSaveFormat f = (ExportSaveFormat)parameters[0];
			string path = parameters[1].ToString();

            // The busy flag is cleared before the export runs, not after it.
            Form.IsBusy = false;
			Form.ExportFileHelper.Export(f, path);
			Solmeren.Common.Utils.ClearMemory();
		}

		

        public EditorForm Form
        {
            get;
            private set;
        }

        public DocumentCommandId Id
        {
            get { return DocumentCommandId.ExportDocument; }
        }
        #region IDisposable Members


        public void Dispose()
        {
             
        }

        #endregion
    }
}
