namespace VELVENEX.Editor.Sollalor.Controls.LegislativeBodies
{
    using System;
    using Solmeren.Common.Responses;

    /// <summary>
    /// Formularz XtraUserControl, którego zadaniem jest scalanie zbiorów
    /// </summary>
    public partial class ProcessWizardControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Konstruktor kontrolki ProcessWizardControl
        /// </summary>
        public ProcessWizardControl()
        {
            this.InitializeComponent();

            // Progress and message stay hidden until the user presses the commit button.
            this.progressPanel.Visible = this.lblMessage.Visible = false;
        }

        /// <summary>
        /// Zdarzenie, które jest powołane po naciśnięciu przycisku Zapisz
        /// Odpowiada za rozpoczęcie znacznika postępu oraz wywołania zdarzenia Process
        /// </summary>
        public event EventHandler<EventArgs> Process;

        /// <summary>
        /// Metoda zmienia widoczność elementów w zależności od wagi działania
        /// </summary>
        internal void OnSucess()
        {
            this.progressPanel.Visible = false;
            // The commit button is hidden only on success; after OnFail it stays visible so the
            // merge can be run again.
            this.btnComit.Visible = false;
            this.lblMessage.Visible = true;
            this.lblMessage.Text = "Scalanie zostało zakończone.";
        }

        /// <summary>
        /// Metoda zmienia widoczność elementów w zależności od wymatu działania
        /// </summary>
        /// <param name="result">Wynik działania</param>
        internal void OnFail(ActionResult result)
        {
            this.progressPanel.Visible = false;
            this.lblMessage.Visible = true;
            // Produces the header, a blank line, the message, a blank line, then the exception
            // text followed by a period.
            this.lblMessage.Text = string.Format("Błąd podczas scalania!{0}{0}{1}{0}{0}{2}.", Environment.NewLine, result.Message, result.Exception);
        }

        /// <summary>
        /// Zdarzenie po naciśnięciu przycisku Zapisz, obsługuje wywołanie zdarzenia Process
        /// </summary>
        /// <param name="sender">Parametr niewykorzystywany</param>
        /// <param name="e">Parametr niewykorzystywany</param>
        private void btnComit_Click(object sender, EventArgs e)
        {
            this.progressPanel.Visible = true;
            this.lblMessage.Visible = false;

            // Once a handler is attached, only OnSucess or OnFail hide the progress panel again.
            if (this.Process.IsNotNull())
            {
                this.Process(this, EventArgs.Empty);
            }
            else
            {
                // Without a subscriber nothing runs, so the panel is hidden at once and no message
                // is shown.
                this.progressPanel.Visible = false;
            }
        }
    }
}
