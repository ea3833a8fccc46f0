/*
 * Handles window messages for the main form. Only WM_COPYDATA is acted on: its payload is read as
 * a file path. When that file exists, the main form is activated and the file is handed to
 * CommandLineController. Every message, handled or not, is returned unchanged.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Legislator.Configuration.Controllers;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// The main window's messages: a second start of the program sends the path of its command
    /// file as WM_COPYDATA (ApplicationMutexController), and the running window carries it out.
    /// </summary>
    public class WndProcControllerSingleton : IWndProcControllerSingleton
    {
        public ILogFileControllerSingleton LogFileController { get; }

        public IOpenFileControllerSingleton OpenFileController { get; }

        public ICommandLineControllerSingleton CommandLineController { get; }

        public WndProcControllerSingleton(ILogFileControllerSingleton logFileController, IOpenFileControllerSingleton openFileController,
                                          ICommandLineControllerSingleton commandLineController)
        {
            LogFileController = logFileController;
            OpenFileController = openFileController;
            CommandLineController = commandLineController;
        }

        public Message Execute(IRibbonMainForm mdiParent, Message msg)
        {
            if (msg.Msg == Win32.WM_COPYDATA)
            {
                // LParam of WM_COPYDATA points to a COPYDATASTRUCT that belongs to the sender, so
                // its fields are copied out while the message is being handled.
                var copyData = (Win32.COPYDATASTRUCT)Marshal.PtrToStructure(msg.LParam, typeof(Win32.COPYDATASTRUCT));
                if (copyData.cbData > 0)
                {
                    // cbData is a byte count and the text is read as ANSI, one byte per character.
                    // A 20-byte payload, for example, gives a 20-character path. An empty payload
                    // is skipped before this point.
                    string strCmdLine = Marshal.PtrToStringAnsi(copyData.lpData, copyData.cbData);
                    LogFileController.Log("Otwieranie: " + strCmdLine);
                    Execute(mdiParent, strCmdLine);
                }
            }
            return msg;
        }

        public void Execute(IRibbonMainForm mdiParent, string strCmdLine)
        {
            // A path that does not name an existing file is ignored silently, and the window is
            // not activated.
            if (!File.Exists(strCmdLine)) return;

            (mdiParent as Form)?.Activate();
            IOpenedFile openedFile;
            CommandLineController.ExecuteCommandLineFile(strCmdLine, mdiParent, out openedFile);
        }
    }
}
