namespace DevExpress.XtraBars.Ribbon
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using DevExpress.XtraEditors;

    /// <summary>為系統表單新增「Activated」時，跑出此表單於最上層(啟動第一個)
    /// <para>如果不是所有Form都回Cover</para>
    /// </summary>
    public class TopMostRibbonForm : RibbonForm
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
        /// Cleared after the first activation that reaches the bring-forward step; stays true while
        /// the MDI-only rule skips this form.
        /// </summary>
        private bool IsFirst = true;

        /// <summary>
        /// 設定是否只執行 MDI 的動作，往往 Login 的視窗內容會不會提到最前面
        /// </summary>
        public bool ActivateMdiContainerOnly { get; protected set; }

        #region >>事件事件事件<<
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

            // 只有 MdiContainer時時，於表單[啟動]時跑出此表單於最上層
            // ※改為有設定時才執行作法==> Login 不會置頂後就不會影響其他視窗
            if (this.IsFirst)
            {
                // 要求先不觸發時，就不不處理內容。
                if (!this.IsMdiContainer && this.ActivateMdiContainerOnly) { return; }

                // Reached only for an MDI container or when ActivateMdiContainerOnly is false;
                // otherwise the method has already returned with IsFirst still true and the final
                // DoEvents skipped, so the check repeats on every activation.
                Application.DoEvents();

                #region >>[啟動]後跑出此表單在最上層
                try
                {
                    // Matches by exact caption, so a window sharing this title can be found
                    // instead; 0 means no match.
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

                this.IsFirst = false;
            }
            Application.DoEvents();
        }

        public DialogResult ShowBetterDialog(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // From a worker thread the call goes through SafeInvoke back into this method, so the
            // dialog itself is only shown on the branch where InvokeRequired is false.
            if (this.InvokeRequired)
            {
                return this.SafeInvoke(x => { return x.ShowBetterDialog(message, buttons, icon); });
            }
            else
            {
                return BetterDialog.ShowDialog(message, buttons, icon);
            }
        }

        /// <summary>
        /// Waits until Word has opened the file. This form knows no Word, so it returns at once; a
        /// main window that can ask Word overrides it.
        /// </summary>
        public virtual void WaitForOpenWordFile(string filePath)
        {
        }

        /// <summary>
        /// Minimises this window once Word has the file open, so that Word is the window in front.
        /// </summary>
        public virtual void MinimizeOnWordOpen(string filePath)
        {
            WaitForOpenWordFile(filePath);
            if (this.WindowState != FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Minimized;
            }
        }
        #endregion

        #region >>方法方法方法(取得顏色)<<
        /// <summary>
        /// 取得Grid的顏色
        /// </summary>
        /// <returns></returns>
        public Color GetGridBackgroundColor()
        {
            // The skin is read from the default look-and-feel on every call, so returned colours
            // follow a skin change and should not be cached.
            Skin skin = GridSkins.GetSkin(UserLookAndFeel.Default);
            return skin.GetSystemColor(Color.FromKnownColor(KnownColor.Window));
        }
        /// <summary>
        /// 淺灰色底色
        /// </summary>
        /// <returns></returns>
        public Color GetFormBackgroundColor()
        {
            Skin skin = CommonSkins.GetSkin(UserLookAndFeel.Default);
            return skin.GetSystemColor(Color.FromKnownColor(KnownColor.Control));
        }
        /// <summary>
        /// 黑色為底
        /// </summary>
        /// <returns></returns>
        public Color GetFormForeColor()
        {
            Skin skin = CommonSkins.GetSkin(UserLookAndFeel.Default);
            return skin.GetSystemColor(Color.FromKnownColor(KnownColor.ControlText));
        }

        /// <summary>
        /// 超連結的顏色
        /// </summary>
        /// <returns></returns>
        public Color GetLinkForeColor()
        {
            Skin skin = CommonSkins.GetSkin(UserLookAndFeel.Default);
            return skin.GetSystemColor(Color.FromKnownColor(KnownColor.HotTrack));
        }

        public Color GetHeaderForeColor()
        {
            Skin skin = CommonSkins.GetSkin(UserLookAndFeel.Default);
            return skin.GetSystemColor(Color.FromKnownColor(KnownColor.InfoText));
        }

        /// <summary>
        /// 產生與顏色成對比的顏色
        /// </summary>
        /// <param name="colorToContrast"></param>
        /// <returns></returns>
        protected Color GetContrastedColor(Color colorToContrast)
        {
            // Weighted brightness with weights summing to 1000, giving 0 to 255 after integer
            // division; pure red (255,0,0) gives 76245 / 1000 = 76.
            int ic = (((colorToContrast.R * 299) + (colorToContrast.G * 587) + (colorToContrast.B * 114)) / 1000);
            // Below 128 counts as dark and gets light text; mid grey (128,128,128) gives exactly
            // 128 and so gets the dark colour.
            if (ic < 128)
            {
                return Color.WhiteSmoke;
            }
            else
            {
                return Color.FromArgb(40, 40, 40);
            }
        }
        #endregion
    }
}
