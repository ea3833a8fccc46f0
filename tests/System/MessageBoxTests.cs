/*
 * Exercises the message box helpers through real dialogs. Each test calls a dialog inside Ui.Run,
 * plays the user in the answer (fills fields, clicks a button by its caption), and then checks the
 * returned DialogResult and the values written back through ref parameters. ProductName is static,
 * so the value a test sets stays in place for whatever reads it afterwards.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Solmeren.WindowsForms.Splash;
using Xunit;

namespace Tests.SystemPart
{
    [Collection("WinForms dialogs")]
    public class MessageBoxTests
    {
        [Fact]
        public void InputBoxReturnsWhatTheUserTypedAndTheButtonPressed()
        {
            string value = "stara nazwa";
            DialogResult result = Ui.Run(() => SolmerenMessageBox.InputBox("Zmiana nazwy", "Podaj nową nazwę:", ref value), form =>
            {
                // The value passed by ref is expected to be the field's starting text.
                Assert.Equal("stara nazwa", Ui.Find<TextEdit>(form).Text);
                Ui.Find<TextEdit>(form).Text = "Nowa nazwa";
                Ui.Click(form, "OK");
            });

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("Nowa nazwa", value);
        }

        [Fact]
        public void InputBoxWithAListOnlyLetsThePickAndGivesItBackEvenOnCancel()
        {
            string value = null;
            DialogResult result = Ui.Run(() => SolmerenMessageBox.InputBox("Wybór", "Wybierz organ:", ref value, "Rada Gminy", "Wójt"), form =>
            {
                var combo = Ui.Find<ComboBoxEdit>(form);
                // HideTextEditor turns the combo into a pick list with no free typing; the two
                // trailing arguments become its two items.
                Assert.Equal(TextEditStyles.HideTextEditor, combo.Properties.TextEditStyle);
                Assert.Equal(2, combo.Properties.Items.Count);
                combo.EditValue = "Wójt";
                Ui.Click(form, "Anuluj");
            });

            Assert.Equal(DialogResult.Cancel, result);
            // The picked item is written back to value even though the dialog was cancelled.
            Assert.Equal("Wójt", value);
        }

        [Fact]
        public void InputBoxHidesTheWaitWindowBeforeAsking()
        {
            // Starts true, so the assertion also fails if the answer never runs.
            bool waitVisibleWhileAsked = true;
            string value = string.Empty;
            // The wait window is shown before Ui.Run, so the input box finds it already open.
            WaitForm.Show("Zapisywanie", "Proszę czekać...");
            Ui.Run(() => SolmerenMessageBox.InputBox("Hasło", "Podaj hasło:", ref value, true), form =>
            {
                waitVisibleWhileAsked = WaitForm.IsVisible();
                // With the trailing true, the test expects a masked field.
                Assert.True(Ui.Find<TextEdit>(form).Properties.UseSystemPasswordChar);
                Ui.Click(form, "OK");
            });

            Assert.False(waitVisibleWhileAsked);
        }

        [Fact]
        public void LoginBoxHandsBackLoginPasswordAndRemember()
        {
            string password = string.Empty, login = "jan";
            bool remember = false;
            DialogResult result = Ui.Run(() => SolmerenMessageBox.InputLoginBox("Logowanie", ref password, ref login, ref remember), form =>
            {
                // The test expects the field at TabIndex 2 to be the password box among the
                // dialog's TextEdits.
                Ui.Find<TextEdit>(form, t => t.TabIndex == 2).Text = "tajne";
                Ui.Find<CheckBox>(form).Checked = true;
                Ui.Click(form, "OK");
            });

            Assert.Equal(DialogResult.OK, result);
            // The answer never touches the login field, so the passed-in login must come back
            // unchanged.
            Assert.Equal("jan", login);
            Assert.Equal("tajne", password);
            Assert.True(remember);
        }

        [Fact]
        public void MultilineBoxStartsEmptyForNullAndOverwritesTheValueEvenOnCancel()
        {
            string value = null;
            DialogResult result = Ui.Run(() => SolmerenMessageBox.MultilineBox("Notatka", "Treść:", ref value), form =>
            {
                var memo = Ui.Find<MemoEdit>(form);
                // A null value is expected to open as empty text.
                Assert.Equal(string.Empty, memo.Text);
                memo.Text = "szkic";
                Ui.Click(form, "Anuluj");
            });

            Assert.Equal(DialogResult.Cancel, result);
            // Cancel still overwrites value with what was typed.
            Assert.Equal("szkic", value);
        }

        [Fact]
        public void ErrorBoxTakesTheExceptionsMessageAndShowsTheDataBehindDetails()
        {
            // Throwing and catching gives the exception a stack trace, as a real one would have.
            Exception error;
            try
            {
                throw new InvalidOperationException("Plik jest uszkodzony");
            }
            catch (Exception e)
            {
                error = e;
            }

            string shown = null, details = null;
            bool detailsOpened = false;
            DialogResult result = Ui.Run(() => SolmerenMessageBox.Show(null, "plik=projekt.zipx", error), form =>
            {
                // The cast is needed to read DetailsVisible, which a plain Form does not have.
                var box = (SolmerenMessageBoxForm)form;
                shown = Ui.Find<LabelControl>(box, l => l.Name == "lblMessage").Text;
                Ui.Click(box, "Szczegóły >>");
                detailsOpened = box.DetailsVisible;
                details = Ui.Find<MemoEdit>(box).Text;
                Ui.Click(box, "OK");
            });

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("Plik jest uszkodzony", shown);
            Assert.True(detailsOpened);
            Assert.Contains("InvalidOperationException", details);
            // Details must name the exception type and end with the extra data passed to Show.
            Assert.EndsWith("plik=projekt.zipx", details);
        }

        [Fact]
        public void ErrorBoxWithoutExceptionOrDataHasNoDetails()
        {
            bool detailsButton = true;
            // Only a message is given, with no data and no exception, so the details button must
            // be hidden.
            Ui.Run(() => SolmerenMessageBox.Show("Brak połączenia.", null, null), form =>
            {
                detailsButton = Ui.Find<SimpleButton>(form, b => b.Name == "btnDetails").Visible;
                Ui.Click(form, "OK");
            });

            Assert.False(detailsButton);
        }

        [Fact]
        public void ProductNameFallsBackToTheApplicationsName()
        {
            SolmerenMessageBox.ProductName = "Legislator";
            Assert.Equal("Legislator", SolmerenMessageBox.ProductName);
            // An empty name is expected to fall back to Application.ProductName.
            SolmerenMessageBox.ProductName = string.Empty;
            Assert.Equal(Application.ProductName, SolmerenMessageBox.ProductName);
        }
    }
}
