using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using Solmeren.OfficeMailbox.Forms.Properties;
using Solmeren.OfficeMailbox.Forms.Presentation;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.CommonClasses;

namespace Solmeren.OfficeMailbox.Forms.Controls
{
    /// <summary>
    /// Базовый контрол страницы мастера.
    /// </summary>
    public class BaseWizardControl : XtraUserControl, IBaseRequestControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Событие, сообщающее о правильности ввода в интерактивном диалоге.
        /// </summary>
        public event EventHandler<EventArgs<bool>> IsValid;

        /// <summary>
        /// Событие запроса проверки правильности ввода в интерактивном диалоге.
        /// </summary>
        public event EventHandler<EventArgs> ValidateInput;

        /// <summary>
        /// Получает или устанавливает стиль дизайна мастера.
        /// </summary>
        public WizardStyle WizardStyle { get; set; }

        /// <summary>
        /// Базовый контрол страницы мастера.
        /// </summary>
        public BaseWizardControl()
        {
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base call comes first, so Load handlers run before the Aero colours are applied.
            base.OnLoad(e);

            // The style is checked only once, on load, so WizardStyle has to be set before the
            // control is first shown; changing it later does not recolour the control.
            if (this.WizardStyle == WizardStyle.WizardAero)
            {
                // The default look and feel lets the skin paint the background, so it is switched
                // off to let the colours below show.
                LookAndFeel.UseDefaultLookAndFeel = false;
                // This requires the control to sit inside a NavigationWizard by load time, because
                // GetWizard returns null otherwise and this line then throws.
                this.BackColor = this.GetWizard().NavigationPanelBackColor;
                this.Appearance.BackColor = this.GetWizard().NavigationPanelBackColor;
            }
        }

        /// <summary>
        /// Установка признака корректности данных.
        /// </summary>
        /// <param name="isValid">Признак корректности данных.</param>
        public void OnValidate(bool isValid)
        {
            // With no subscribers the flag is simply dropped.
            if (IsValid != null)
                IsValid(this, new EventArgs<bool>(isValid));
        }

        /// <summary>
        /// Derived pages call this to ask the host to run validation.
        /// </summary>
        protected virtual void OnValidateInput()
        {
            if (ValidateInput != null)
                ValidateInput(this, EventArgs.Empty);
        }

        /// <summary>
        /// Отобразить вопрос пользователю.
        /// </summary>
        /// <param name="message">Сообщение.</param>
        /// <returns>Результат, который выбрал пользователь.</returns>
        public DialogResult ShowQuestion(string message)
        {
            // The result is only DialogResult.Yes or DialogResult.No, unless the dialog is closed
            // some other way.
            return BetterDialog.ShowDialog(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Сообщить пользователю об ошибке.
        /// </summary>
        /// <param name="message">Сообщение.</param>
        public void ShowErrorMessage(string message)
        {
            // Hand is the error icon.
            BetterDialog.ShowDialog(message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Сообщить информацию пользователю.
        /// </summary>
        /// <param name="message">Сообщение.</param>
        public void ShowInfoMessage(string message)
        {
            // Asterisk is the information icon.
            BetterDialog.ShowDialog(message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Найти MasterPresenter.
        /// </summary>
        /// <returns>MasterPresenter, если найден, иначе null.</returns>
        protected IMasterPresenter GetMasterPresenter()
        {
            // Подниматься по родительским объектам и искать MasterPresenter
            for (Control parent = this.Parent; parent != null; parent = parent.Parent)
            {
                // The search stops at the nearest RequestWizardForm, and its Presenter may itself
                // be null.
                if (parent is RequestWizardForm)
                    return ((RequestWizardForm)parent).Presenter;
            }
            // This also returns null before the control is added to a parent, for example while it
            // is being constructed.
            return null;
        }

        internal RequestWizardForm GetWizardForm()
        {
            // Подниматься по родительским объектам и искать форму мастера
            for (Control parent = this.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is RequestWizardForm)
                    return (RequestWizardForm) parent;
            }
            return null;
        }

        /// <summary>
        /// Найти NavigationWizard.
        /// </summary>
        /// <returns>NavigationWizard, если найден, иначе null.</returns>
        protected NavigationWizard GetWizard()
        {
            // Подниматься по родительским объектам и искать NavigationWizard
            for (Control parent = this.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is NavigationWizard)
                    return (NavigationWizard) parent;
            }
            return null;
        }

        /// <summary>
        /// Найти нашу страницу.
        /// </summary>
        /// <returns>Страница, если найден, иначе null.</returns>
        protected WizardPage GetWizardPage()
        {
            // Подниматься по родительским объектам и искать страницу мастера
            for (Control parent = this.Parent; parent != null; parent = parent.Parent)
            {
                // The nearest enclosing WizardPage is returned, even if other pages are nested
                // further out.
                if (parent is WizardPage)
                    return (WizardPage)parent;
            }
            return null;
        }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal and not from the finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Метод для поддержки Конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
