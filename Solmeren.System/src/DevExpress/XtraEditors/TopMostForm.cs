/*
 * Base form that, the first time it is activated, looks up its own top-level window by its caption
 * through FindWindow and asks Windows to bring it to the foreground. An instance flag limits this
 * to one attempt, and pending messages are pumped before and after load and activation.
 */
namespace DevExpress.XtraEditors
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>為系統表單新增「Activated」時，跑出此表單於最上層(啟動第一個)
    /// <para>如果不是所有Form都回Cover</para>
    /// </summary>
    public abstract class TopMostForm : XtraForm
    {
        /// <summary>
        /// User32.dll : Function FindWindow
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// User32.dll : Function SetForegroundWind
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(int hWnd);

        /// <summary>
        /// Cleared after the first activation, so later activations only pump messages.
        /// </summary>
        private bool IsFirst = true;

        protected override void OnLoad(System.EventArgs e)
        {
            Application.DoEvents();

            base.OnLoad(e);

            Application.DoEvents();
        }

        /// <summary>
        /// 系統顯示主視窗時，安排程式的執行順序
        /// (1)首先執行OnLoad事件之程式碼
        /// (2)引發Load事件
        /// (3)初始正表單
        /// (4)再來才執行OnActivated事件之程式碼
        /// (5)發Activated事件
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (this.IsFirst)
            {
                Application.DoEvents();

                #region >>[啟動]後跑出此表單在最上層
                try
                {
                    // Matches on caption only, so another window with the same text could be
                    // found; zero means no match.
                    int hWnd = FindWindow(null, this.Text);
                    if (hWnd != 0)
                    {
                        //這種方式用後，在後面再OPEN一個視窗已經於前景時，方法就沒用了
                        SetForegroundWindow(hWnd);
                    }
                }
                catch
                {
                }
                #endregion

                // Cleared even when no window was found or the call threw, as the empty catch
                // swallows errors.
                IsFirst = false;
            }
            Application.DoEvents();
        }
    }
}
