/*
 * Keeps the application to one running instance and passes a later launch's command line to the
 * instance already running. GetMutex either skips the check for a "-m" first argument or opens or
 * creates the mutex named APP_ID. ActivateCurrentApplication finds the other process, restores its
 * window and brings it forward. If there are arguments, it sends that instance a command-line file
 * path through WM_COPYDATA. The receiving window is found by the window property that
 * SetApplicationId stores, and WindowEnumProc writes the handle it finds into the shared prevPtr,
 * so that property must be set on the first instance's main window before a later launch can reach
 * it.
 */
using Solmeren;
using Legislator.DependencyInjection;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Threading;

namespace Legislator.UI.Controllers
{
    public static class ApplicationMutexController
    {
        /// <summary>
        /// ShowWindow command that restores a minimized window to its normal size and position.
        /// </summary>
        const int SW_RESTORE = 9;
        /// <summary>
        /// Handle of the window carrying the APP_ID property, set by WindowEnumProc during
        /// GetRunningInstance; it stays IntPtr.Zero until a match is found and keeps the last match
        /// afterwards.
        /// </summary>
        static IntPtr prevPtr = IntPtr.Zero;
        /// <summary>
        /// Serves both as the mutex name and as the window property name, so both lookups depend on
        /// this one string.
        /// </summary>
        public const String APP_ID = "44D0F875-ECCE-4491-966F-C9B88B050401";

        /// <summary>
        /// Holds the mutex that CreateApplicationMutex opened or created; it stays null when the
        /// "-m" bypass is taken or when changing the permissions is refused.
        /// </summary>
        public static System.Threading.Mutex ApplicationMutex { get; private set; }

        /// <summary>
        /// Returns true without touching any mutex when the first argument starts with "-m";
        /// otherwise returns true only if this call created the mutex. An empty args array goes to
        /// the mutex path.
        /// </summary>
        public static bool GetMutex(String[] args)
        {
            if (args.Length > 0 && args[0].StartsWith("-m"))
            {
                return true;
            }

            return CreateApplicationMutex();
        }

        /// <summary>
        /// Acts only on the first process with the same process name that is not this one, then
        /// stops; if there is none, nothing happens and 0 is returned. Returns 1 only when
        /// controller registration fails or the command-line controller sets the exit flag.
        /// </summary>
        public static int ActivateCurrentApplication(String[] args)
        {
            Process current = Process.GetCurrentProcess();
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                if (process.Id != current.Id)
                {
                    if (Win32.IsIconic(process.MainWindowHandle))
                    {
                        Win32.ShowWindow(process.MainWindowHandle, SW_RESTORE);
                    }
                    // Arguments are forwarded only when there are some; otherwise the other
                    // instance is just restored and brought forward.
                    if (args.IsNotNull() && args.Length > 0)
                    {
                        // Must run before SendMessage, because it fills prevPtr, which is the
                        // target of the message.
                        GetRunningInstance();
                        if (!Program.RegisterControllers())
                        {
                            return 1;
                        }

                        ICommandLineControllerSingleton commandLineControllerSingleton = DependencyInjectionController.Instance.GetInstance<ICommandLineControllerSingleton>();

                        bool exit = false;
                        args = commandLineControllerSingleton.GetCommandLineArgsWithoutStartupArg(args, ref exit);
                        if (exit)
                        {
                            return 1;
                        }
                        commandLineControllerSingleton.CreateCommandLineFile(args);
                        // The path is sent only if the file was actually written; the receiver
                        // gets the file's path, not the arguments themselves.
                        if (commandLineControllerSingleton.CurrentCommandLineFilePath.FileExists())
                        {
                            // The path is copied as an ANSI string into unmanaged memory, and
                            // cbData is taken from the string's character count.
                            IntPtr ptrToCommandLineFile = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(commandLineControllerSingleton.CurrentCommandLineFilePath);
                            Win32.COPYDATASTRUCT copyData = new Win32.COPYDATASTRUCT
                            {
                                dwData = IntPtr.Zero,
                                cbData = commandLineControllerSingleton.CurrentCommandLineFilePath.Length,
                                lpData = ptrToCommandLineFile
                            };
                            Win32.SendMessage(prevPtr, Win32.WM_COPYDATA, 0, ref copyData);
                            // SendMessage returns only after the target window has handled
                            // WM_COPYDATA, so the buffer is freed after the receiver has read it.
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrToCommandLineFile);
                        }
                    }
                    // Runs whether or not arguments were sent.
                    Win32.SetForegroundWindow(process.MainWindowHandle);
                    break;
                }
            }
            return 0;
        }
        /// <summary>
        /// Stores the window's own handle under the APP_ID property, which WindowEnumProc later
        /// reads back from another instance; throws ApplicationException when SetProp returns 0.
        /// </summary>
        public static void SetApplicationId(IntPtr handle)
        {
            if (Win32.SetProp(handle, APP_ID, (int)handle) == 0)
            {
                throw new ApplicationException("Nie można ustawić Id aplikacji.");
            }
        }

        private static void GetRunningInstance()
        {
            Win32.EnumWindows(new Win32.EnumWindowsProc(WindowEnumProc), 0);
        }

        /// <summary>
        /// EnumWindows callback: a nonzero property value marks the other instance's window, which
        /// is kept in prevPtr, and returning 0 stops the enumeration; returning 1 moves on to the
        /// next top-level window.
        /// </summary>
        private static Int32 WindowEnumProc(IntPtr hWnd, int lParam)
        {
            IntPtr thisProcessMainWindowHandle = Win32.GetProp(hWnd, APP_ID);
            if (thisProcessMainWindowHandle.ToInt32() != 0)
            {
                prevPtr = thisProcessMainWindowHandle;
                return 0;
            }
            else
            {
                return 1;
            }
        }
        /// <summary>
        /// Three outcomes: if the mutex opens normally it is kept and false is returned; if no
        /// mutex of that name exists, one is created initially owned and the result says whether
        /// this call created it; if opening is refused, the permissions are changed and the mutex
        /// is reopened, still returning false.
        /// </summary>
        private static bool CreateApplicationMutex()
        {
            bool creatdNew = false;
            bool mutexExists = false;
            bool unauthorized = false;
            Mutex gainedMotex = null;
            try
            {
                gainedMotex = System.Threading.Mutex.OpenExisting(APP_ID);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // Set when OpenExisting finds no mutex with that name, which leads to creating it
                // below.
                mutexExists = true;
            }
            catch (UnauthorizedAccessException)
            {
                unauthorized = true;
            }

            if (mutexExists)
            {
                String allowEveryoneRule = Environment.UserDomainName + "\\" + Environment.UserName;

                var mutexSecurity = new MutexSecurity();
                var mutexAcessRule = new MutexAccessRule(allowEveryoneRule, MutexRights.Modify | MutexRights.Synchronize, AccessControlType.Deny);
                try
                {
                    mutexSecurity.AddAccessRule(mutexAcessRule);
                }
                catch (IdentityNotMappedException)
                {
                    // Mono maps only well-known accounts to a SID: the mutex is then created without the rule.
                }
                // If another process creates the mutex between the open attempt and this line,
                // creatdNew is false and this call does not get ownership.
                gainedMotex = new Mutex(true, APP_ID, out creatdNew, mutexSecurity);
            }// Another process with permissions is running, obtain mutex:
            else if (unauthorized)
            {
                try
                {
                    // Opened with only ReadPermissions and ChangePermissions, so the access list
                    // can be edited even though normal access was refused.
                    gainedMotex = Mutex.OpenExisting(ApplicationMutexController.APP_ID, MutexRights.ReadPermissions | MutexRights.ChangePermissions);
                    var mutexSecurity = gainedMotex.GetAccessControl();
                    string user = Environment.UserDomainName + "\\" + Environment.UserName;
                    var rule = new MutexAccessRule(user, MutexRights.Modify | MutexRights.Synchronize, AccessControlType.Deny);
                    // Swaps the Deny rule for an Allow rule with the same rights and writes the
                    // list back, so the plain OpenExisting below can succeed.
                    mutexSecurity.RemoveAccessRule(rule);

                    rule = new MutexAccessRule(user, MutexRights.Modify | MutexRights.Synchronize, AccessControlType.Allow);
                    mutexSecurity.AddAccessRule(rule);

                    gainedMotex.SetAccessControl(mutexSecurity);

                    gainedMotex = Mutex.OpenExisting(ApplicationMutexController.APP_ID);
                }
                catch (UnauthorizedAccessException)
                {
                    // If even the permission change is refused, no mutex is stored and false is
                    // returned.
                    return false;
                }
            }

            if (gainedMotex.IsNotNull())
            {
                ApplicationMutexController.ApplicationMutex = gainedMotex;
            }

            // creatdNew stays false on every path except a successful creation.
            return creatdNew;
        }
    }
}
