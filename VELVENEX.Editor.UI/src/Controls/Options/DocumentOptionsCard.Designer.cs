namespace VELVENEX.Editor.UI.Controls.Options
{
    partial class DocumentOptionsCard
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.documentOptionsControl1 = new VELVENEX.Configuration.Export.Controls.DocumentOptionsControl();
            this.SuspendLayout();
            // 
            // documentOptionsControl1
            // 
            this.documentOptionsControl1.CustomButtonText = "";
            this.documentOptionsControl1.CustomButtonVisible = true;
            this.documentOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentOptionsControl1.HeaderType = CommonShared.Enumerations.LegalActHeaderType.Standard;
            this.documentOptionsControl1.IsLegislatorClient = false;
            this.documentOptionsControl1.Location = new System.Drawing.Point(0, 0);
            this.documentOptionsControl1.Margin = new System.Windows.Forms.Padding(0);
            this.documentOptionsControl1.Name = "documentOptionsControl1";
            this.documentOptionsControl1.ProjectNoteVisibility = true;
            this.documentOptionsControl1.ShowToolbar = true;
            this.documentOptionsControl1.Size = new System.Drawing.Size(743, 649);
            this.documentOptionsControl1.TabIndex = 0;
            // 
            // DocumentOptionsCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.documentOptionsControl1);
            this.Name = "DocumentOptionsCard";
            this.Size = new System.Drawing.Size(743, 649);
            this.ResumeLayout(false);

        }

        #endregion

        private VELVENEX.Configuration.Export.Controls.DocumentOptionsControl documentOptionsControl1;
    }
}
