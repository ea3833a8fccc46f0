using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;

using DevExpress.Utils.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Solmeren.WindowsForms.Splash;

namespace DevExpress.XtraEditors {
    /// <summary>
    /// Klasa exenstion'u VELVENEX dla DevExpress
    /// </summary>
    public static class VelvenexMessageBox {
        /// <summary>
        /// <para>Skórka dla wszystkich komunikatów</para>
        /// </summary>        
        public static UserLookAndFeel Skin { get; set; }




        /// <summary>
        /// Wyświetla komunikat błędu
        /// Jeżeli ekran aplikacji jest WaitFormem, nastąpi chwilowe przełączenie na formę główną
        /// </summary>
        /// <param name="message"></param>
        /// <param name="dataToSent"></param>
        /// <param name="ex"></param>
        /// <returns></returns>    
        public static DialogResult ShowError(string message, string dataToSent, Exception ex) {

            // The splash state is captured before hiding it so the finally block restores it only
            // if it was shown on entry; the dialog would otherwise sit behind or under the splash.
            bool waitFormWasVisible = WaitForm.IsVisible();
            try {

                if (ex != null) {
                    // The exception is logged before any UI is shown, so the log entry exists even
                    // if displaying the dialog fails.
                    VELVENEX.Configuration.ConfigFile.LogException(ex);
                }

                WaitForm.Hide();
                // The finally block still runs after the return value is computed, so the splash
                // reappears only once the user has closed the dialog.
                return SolmerenMessageBox.Show(message, dataToSent, ex);

            } finally {
                if (waitFormWasVisible) {
                    WaitForm.Show();
                }
            }
        }

        /// <summary>
        /// Wyświetla komunikat o wyjątku
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static DialogResult ShowException(Exception ex) {
            return showDialog(ex, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Wyświetla komunikat o wyjątku
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static DialogResult ShowException(Exception ex, string message) {
            return showDialog(ex, message, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Wyświetla komunikat informacyjny
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowInformation(string message) {
            return showDialog(null, message, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Wyświetla komunikat ostrzeżenia
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowWarning(string message) {
            return showDialog(null, message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Wyświetla komunikat ostrzeżenia
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowWarningWithCancel(string message) {
            return showDialog(null, message, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Wyświetla komunikat ostrzeżenia
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowWarning(string message, Form parent) {
            return showDialog(null, message, MessageBoxButtons.OK, MessageBoxIcon.Warning, parent);
        }

        /// <summary>
        /// Wyświetla komunikat zapytania dotyczącą ostrzeżenia
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowWarningQuestionWithCancel(string message) {
            return ShowWarningQuestion(message, true);
        }

        /// <summary>
        /// Wyświetla komunikat zapytania dotyczącą ostrzeżenia
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowWarningQuestion(string message) {
            return ShowWarningQuestion(message, false);
        }
        /// <summary>
        /// Wyświetla komunikat zapytania dotyczącą ostrzeżenia
        /// </summary>
        /// <param name="message"></param>
        /// <param name="withCancel"></param>
        /// <returns></returns>
        private static DialogResult ShowWarningQuestion(string message, bool withCancel) {

            bool waitFormWasVisible = WaitForm.IsVisible();
            // The cursor is saved here because the dialog forces the default cursor and the
            // caller's cursor, often a wait cursor, must come back afterwards.
            var cursor = System.Windows.Forms.Cursor.Current;
            try {


                WaitForm.Hide();

                // trzeba ustawić kursor, aby nie był w stanie wait
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                // A configured Skin takes priority; without it the dialog uses its own default
                // look.
                if (Skin != null) {
                    return BetterDialog.ShowDialog(message, withCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Warning, Skin);
                }

                return BetterDialog.ShowDialog(message, withCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            } finally {

                if (waitFormWasVisible) {
                    WaitForm.Show();
                }

                System.Windows.Forms.Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Wyświetla komunikat zapytania
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowQuestion(string message) {
            return showDialog(null, message, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Wyświetla komunikat zapytania
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>

        public static DialogResult ShowQuestion(string message, params string[] args) {
            // Formatting only runs when arguments are given, so a message containing braces passes
            // through untouched when called without arguments.
            if (args.IsNotNull() && args.Length > 0) {
                message = string.Format(message, args);
            }

            return showDialog(null, message, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }


        /// <summary>
        /// Wyświetla komunikat zapytania
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowQuestionWithCancel(string message) {
            return showDialog(null, message, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Wyświetla komunikat na podstawie podanych parametrów
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="message"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        private static DialogResult showDialog(Exception ex, string message, MessageBoxButtons buttons, MessageBoxIcon icon) {
            return showDialog(ex, message, buttons, icon, null);
        }
        /// <summary>
        /// Wyświetla komunikat na podstawie podanych parametrów
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="message"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        private static DialogResult showDialog(Exception ex, string message, MessageBoxButtons buttons, MessageBoxIcon icon, IWin32Window parent) {

            // These are declared outside the try so the finally block can read them even if
            // capturing them throws.
            bool waitFormWasVisible = false;
            Cursor cursor = null;
            try {

                // ponieważ blokuje okienko z kreseczkami nad komunikatem
                waitFormWasVisible = WaitForm.IsVisible();
                cursor = Cursor.Current;

                // When both an exception and a message are given, the message is written to the
                // log together with the exception.
                if (ex != null) {
                    // jeżeli przekazano komunikat, to trzeba go od razu umieścić w logu
                    if (!string.IsNullOrEmpty(message)) {
                        VELVENEX.Configuration.ConfigFile.LogException(ex, message);
                    } else {
                        VELVENEX.Configuration.ConfigFile.LogException(ex);
                    }
                }

                WaitForm.Hide();
                Cursor.Current = Cursors.Default;

                // pobieramy uchwyt do okna głównego
                if (parent.IsNull())
                    parent = Control.FromHandle(Process.GetCurrentProcess().MainWindowHandle);


                // jeżeli nie podano ani wyjątku ani komunikatu
                if (ex.IsNull() && message.IsNullOrEmpty())
                    message = "Nieokreślona wiadomość";


                // a co jeżeli zostanie podany tylko wyjątek?
                if (message.IsNullOrEmpty() && ex.IsNotNull()) {

                    // Reflection wraps the thrown exception in TargetInvocationException, so the
                    // innermost non-wrapper exception gives the meaningful text.
                    Exception realException = getRealException(ex);

                    message = realException.Message;
                }

                if (Skin != null)
                    return BetterDialog.ShowDialog(!string.IsNullOrEmpty(message) ? message : ex.Message, buttons, icon, Skin);

                return BetterDialog.ShowDialog(parent, !string.IsNullOrEmpty(message) ? message : ex.Message, buttons, icon);
            } catch {
                try {
                    string messageShow = ex.IsNotNull() ? ex.Message : message;
                    if (messageShow.IsNotNullOrEmpty()) {
                        return MessageBox.Show(messageShow, Application.ProductName, buttons, icon);
                    }
                } catch {
                }
            } finally {
                try {
                    // The splash is brought back only for non-exception dialogs, so after an error
                    // it stays hidden.
                    if (waitFormWasVisible && ex == null) {
                        WaitForm.Show();
                    }

                    Cursor.Current = cursor;
                } catch {
                }
            }

            // Reached only when both dialogs failed or there was no text to show, and the caller
            // then sees OK.
            return DialogResult.OK;
        }

        private static Exception getRealException(Exception ex) {
            // Unwraps recursively, so nested TargetInvocationExceptions such as two levels deep
            // are all stripped.
            if (ex is System.Reflection.TargetInvocationException && ex.InnerException.IsNotNull()) {
                return getRealException(ex.InnerException);
            } else {
                return ex;
            }
        }
    }
}
