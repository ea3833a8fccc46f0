/*
 * Edits an institution's notification e-mail: a rich-text HTML body with {TYTUL}, {DATA} and
 * {LINK} placeholders, a subject line, and a flag for whether users are notified. Initialize must
 * be called once before use; it loads the stored template from the institution service, or fills
 * and styles a four-paragraph default when none exists. Buttons and context-menu items share the
 * handlers that insert placeholders at the caret. Saving sends the subject and HTML to the service
 * and then saves the notify flag in a separate call. The _checkChangedHandled flag lets code set
 * the checkbox without running its confirm-and-save handler.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Services.DALDADOR.InstitutionsService;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace VELVENEX.Editor.Sollalor.Controls.Settings
{
  public partial class InstitutionNotifyMailControl2 : SollalorXtraUserControlBase, ISettingsCard
  {


    /// <summary>
    /// W celu sprawdzenia czy błędy w parsowaniu HTML dotyczą skoszystania z niedozwolonych znakaów
    /// </summary>
    private static readonly char[] PROHIBITED_CHARS = new char[] { '{', '}', '<', '>' };

    /// <summary>
    /// Context-menu items, built once in InitializeControls and appended to the editor's popup menu
    /// each time it opens; they stay null until Initialize runs.
    /// </summary>
    private DevExpress.Utils.Menu.DXMenuItem _menuItemAddLink;
    private DevExpress.Utils.Menu.DXMenuItem _menuItemAddTitle;
    private DevExpress.Utils.Menu.DXMenuItem _menuItemAddDate;
    private DevExpress.Utils.Menu.DXMenuItem _menuItemLoadDefault;
    /// <summary> Szablony zostały po raz przynajmniej raz zapisane </summary> 
    private bool _isNotifyMailSaved;
    /// <summary>
    /// Cached editor document used by every formatting and insert handler, so those handlers assume
    /// Initialize has already run.
    /// </summary>
    private DevExpress.XtraRichEdit.API.Native.Document _doc;

    /// <summary>
    /// Pattern do filtrowania tekstu z zawartoscią HTML
    /// </summary>
    private const string HTML_TAG_PATTERN = "<.*?>,<style.*?style>";

    /// <summary>
    /// Treść paragrafu z domyslnym nagłówkiem
    /// </summary>
    private const string HEADER_PAR = "Nagłówek";

    /// <summary>
    /// Treść paragrafu z datą udostępnienia
    /// </summary>
    private const string DATE_PAR = "Data udostępnienia: {DATA}";
    /// <summary>
    /// Guards Initialize so the template is loaded from the service only once per control instance.
    /// </summary>
    private bool _isInitialized;
    /// <summary>
    /// One-shot flag: set just before code changes chxNotifyUsers.Checked, so the next
    /// CheckedChanged returns early and clears it. It must be set only when Checked really changes;
    /// otherwise it stays armed and swallows the user's next click.
    /// </summary>
    private bool _checkChangedHandled;

    /// <summary>
    /// Builds the designer controls only; loading data is deferred until the caller invokes
    /// Initialize.
    /// </summary>
    public InstitutionNotifyMailControl2()
    {
      InitializeComponent();
      _isInitialized = false;
    }

    /// <summary>
    /// Later calls do nothing, so calling it again does not reload the template from the service.
    /// </summary>
    public void Initialize()
    {

      if (!_isInitialized)
      {
        InitializeControls();
        _isInitialized = true;
      }



    }

    private void InitializeControls()
    {
      // When IsNull reports nothing stored, the default branch below is used.
      var nm = VELVENEX.Editor.Services.ServicesProvider.Instance.InstitutionService.GetInstitutionNotifyMails();

      _menuItemAddLink = new DevExpress.Utils.Menu.DXMenuItem("Wstaw Link");
      _menuItemAddLink.BeginGroup = true;
      _menuItemAddLink.Click += _menuItemAddLink_Click;

      _menuItemAddDate = new DevExpress.Utils.Menu.DXMenuItem("Wstaw datę");
      _menuItemAddDate.Click += _menuItemAddDate_Click;

      _menuItemAddTitle = new DevExpress.Utils.Menu.DXMenuItem("Wstaw tytuł dokumentu");
      _menuItemAddTitle.Click += _menuItemAddTitle_Click;

      _menuItemLoadDefault = new DevExpress.Utils.Menu.DXMenuItem("Załaduj domyslny szablon");
      _menuItemLoadDefault.BeginGroup = true;
      _menuItemLoadDefault.Click += _menuItemLoadDefault_Click;


      _doc = rtxtEmailTemplate.Document;

      if (nm.IsNull())
      {
        // The default body has exactly four paragraphs, which SetParagraphsStyles addresses by
        // index 0 to 3.
        rtxtEmailTemplate.HtmlText = "<p>Nagłówek</p>" +
                "<p>{TYTUL}</p>" +
                "<p>Data udostępnienia: {DATA}</p>" +
                "<p>tekst wiadomości do użytkownika</p>";

        txtTitle.Text = "Tytuł wiadomości";
        // Unchecks only when the box is checked, so the skip flag is never left armed.
        if (chxNotifyUsers.Checked)
        {
          _checkChangedHandled = true;
          chxNotifyUsers.Checked = false;
        }
        // Until a template is saved, the checkbox handler refuses to change the notify setting.
        _isNotifyMailSaved = false;
        SetParagraphsStyles();
      }
      else
      {
        rtxtEmailTemplate.HtmlText = nm.Message;
        txtTitle.Text = nm.Title;
        _isNotifyMailSaved = true;
        // Compares first so the flag is set only when the assignment will actually raise
        // CheckedChanged.
        if (chxNotifyUsers.Checked != nm.NotifyUsers)
        {
          _checkChangedHandled = true;
          chxNotifyUsers.Checked = nm.NotifyUsers;
        }

      }
      return;
    }



    /// <summary>
    /// Applies fixed formatting by index: paragraph 0 is centered at 22pt bold; paragraphs 1 and 2
    /// are justified at 14pt, bold and plain, with 100 spacing before and after respectively;
    /// paragraph 3 is justified, 12pt italic, with 50 spacing around it. The document needs at
    /// least four paragraphs. Each character update is nested in its paragraph update and ended
    /// first.
    /// </summary>
    private void SetParagraphsStyles()
    {
      ParagraphProperties paragraph;
      CharacterProperties characters;

      paragraph = _doc.BeginUpdateParagraphs(_doc.Paragraphs[0].Range);
      paragraph.Alignment = ParagraphAlignment.Center;
      characters = _doc.BeginUpdateCharacters(_doc.Paragraphs[0].Range);
      characters.FontSize = 22f;
      characters.Bold = true;
      characters.Italic = false;
      _doc.EndUpdateCharacters(characters);
      _doc.EndUpdateParagraphs(paragraph);

      paragraph = _doc.BeginUpdateParagraphs(_doc.Paragraphs[1].Range);
      paragraph.Alignment = ParagraphAlignment.Justify;
      paragraph.SpacingBefore = 100f;
      characters = _doc.BeginUpdateCharacters(_doc.Paragraphs[1].Range);
      characters.FontSize = 14f;
      characters.Bold = true;
      characters.Italic = false;
      _doc.EndUpdateCharacters(characters);
      _doc.EndUpdateParagraphs(paragraph);

      paragraph = _doc.BeginUpdateParagraphs(_doc.Paragraphs[2].Range);
      paragraph.Alignment = ParagraphAlignment.Justify;
      paragraph.SpacingAfter = 100f;
      characters = _doc.BeginUpdateCharacters(_doc.Paragraphs[2].Range);
      characters.FontSize = 14f;
      characters.Bold = false;
      characters.Italic = false;
      _doc.EndUpdateCharacters(characters);
      _doc.EndUpdateParagraphs(paragraph);


      paragraph = _doc.BeginUpdateParagraphs(_doc.Paragraphs[3].Range);
      paragraph.Alignment = ParagraphAlignment.Justify;
      paragraph.SpacingBefore = 50f;
      paragraph.SpacingAfter = 50f;
      characters = _doc.BeginUpdateCharacters(_doc.Paragraphs[3].Range);
      characters.FontSize = 12f;
      characters.Bold = false;
      characters.Italic = true;
      _doc.EndUpdateCharacters(characters);
      _doc.EndUpdateParagraphs(paragraph);

    }

    /// <summary>
    /// Builds the payload from the subject box and the editor's HTML; the notify flag is saved
    /// through SaveNotifyUsers instead. Throws before Initialize.
    /// </summary>
    private InstitutionNotifyMail CreateInstitutionNotifyMail()
    {

      if (_isInitialized)
      {
        var nm = new InstitutionNotifyMail()
        {
          Title = this.txtTitle.Text,
          Message = rtxtEmailTemplate.HtmlText,
        };

        return nm;
      }

      throw new Exception("Nie zainicjalizowano kontrolki");

    }
    /// <summary>
    /// Check czy tekst zawiera acz 1 link {Link}
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    private bool IsValid(string text)
    {
      // True when {LINK} occurs at least once; string.Contains is case-sensitive, so {link} does
      // not count.
      return text.Contains("{LINK}");
    }

    /// <summary>
    /// Przefiltruj HTML z zawartości
    /// </summary>
    /// <param name="inputString"></param>
    /// <returns></returns>

    private static string StripHTML(string inputString)
    {
      
      // Removes every match of HTML_TAG_PATTERN; the lazy .*? keeps each match as short as
      // possible, and . does not cross line breaks under default options.
      return Regex.Replace(inputString, HTML_TAG_PATTERN, string.Empty);
    }



    private void rtxtEmailTemplate_KeyDown(object sender, KeyEventArgs e)
    {

      if (_isInitialized)
      {
        var par = _doc.Paragraphs.Get(_doc.CaretPosition);
      }
    }
    private void rtxtEmailTemplate_KeyPress(object sender, KeyPressEventArgs e)
    {
    }

    /// <summary>
    /// Allows one link placeholder: for example, if the text already contains {LINK}, nothing is
    /// inserted and an info box is shown; otherwise {LINK} goes in at the caret.
    /// </summary>
    private void btnAddLink_Click(object sender, EventArgs e)
    {
      string text = _doc.GetText(_doc.Range);

      if (text.Contains("{LINK}") == false)
      {
        _doc.InsertText(_doc.CaretPosition, "{LINK}");
      }
      else
      {
        SolmerenMessageBox.ShowInfo("Maksymalnie 1 link w wiadomości");
      }
    }

    /// <summary>
    /// Menu item reuses the button handler; neither handler reads sender.
    /// </summary>
    private void _menuItemAddLink_Click(object sender, EventArgs e)
    {
      btnAddLink_Click(sender, e);
    }

    /// <summary>
    /// Collects built-in items whose caption contains "..." and removes them after the loop,
    /// because removing while enumerating e.Menu.Items would change the collection mid-iteration.
    /// The same four custom item instances are then appended on every showing.
    /// </summary>
    private void rtxtEmailTemplate_PopupMenuShowing(object sender, DevExpress.XtraRichEdit.PopupMenuShowingEventArgs e)
    {

      var l = new List<DevExpress.Utils.Menu.DXMenuItem>();
      foreach (DevExpress.Utils.Menu.DXMenuItem item in e.Menu.Items)
      {
        if (item.Caption.ToLower().Contains("..."))
          l.Add(item);
      }

      foreach (var elem in l)
        e.Menu.Items.Remove(elem);

      e.Menu.Items.Add(_menuItemAddLink);
      e.Menu.Items.Add(_menuItemAddDate);
      e.Menu.Items.Add(_menuItemAddTitle);
      e.Menu.Items.Add(_menuItemLoadDefault);

    }


    /// <summary>
    /// Template save and notify-flag save are independent: SaveNotifyUsers runs even when the
    /// template save fails. _isNotifyMailSaved becomes true only on success, which unlocks the
    /// checkbox.
    /// </summary>
    private void simpleButton1_Click(object sender, EventArgs e)
    {
      var save = CreateInstitutionNotifyMail();


      var actionResult = VELVENEX.Editor.Services.ServicesProvider.Instance.InstitutionService.SetInstitutionNotifyMails(save);

      if (actionResult.Success == false)
      {
        LogFileController.Log(actionResult.Message);
        MessageBoxController.ShowWarning("Nie udało się zapisać szablonów");
      }
      else
      {
        MessageBoxController.ShowInformation("Szablony zostały zapisane");
        _isNotifyMailSaved = true;
      }

      SaveNotifyUsers(chxNotifyUsers.Checked);
    }

    private void btnSaveInformOptions_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Formats just the inserted range as 14pt regular, whatever formatting the caret position
    /// carries.
    /// </summary>
    private void btnAddDate_Click(object sender, EventArgs e)
    {
      string text = _doc.GetText(_doc.Range);

      var currPos = _doc.CaretPosition;
      var buff = _doc.InsertText(currPos, "{DATA}");
      var chars = _doc.BeginUpdateCharacters(buff);
      chars.FontSize = 14;
      chars.Bold = false;
      chars.Italic = false;
      _doc.EndUpdateCharacters(chars);

    }

    /// <summary>
    /// Like the date insert, but the {TYTUL} placeholder is made bold.
    /// </summary>
    private void btnAddTitle_Click(object sender, EventArgs e)
    {
      string text = _doc.GetText(_doc.Range);

      var currPos = _doc.CaretPosition;
      var buff = _doc.InsertText(currPos, "{TYTUL}");
      var chars = _doc.BeginUpdateCharacters(buff);
      chars.FontSize = 14;
      chars.Bold = true;
      chars.Italic = false;
      _doc.EndUpdateCharacters(chars);

    }

    /// <summary>
    /// After Enter, the caret's paragraph is the new one; it gets the body style (justified, 50
    /// spacing, 12pt italic). Centered paragraphs, such as the heading from SetParagraphsStyles,
    /// are left as they are.
    /// </summary>
    private void rtxtEmailTemplate_KeyUp(object sender, KeyEventArgs e)
    {
      var paragraph = _doc.Paragraphs.Get(_doc.CaretPosition);

      if (e.KeyCode == Keys.Return)
      {

        if (paragraph.Alignment != ParagraphAlignment.Center)
        {
          var style = _doc.BeginUpdateParagraphs(paragraph.Range);
          style.Alignment = ParagraphAlignment.Justify;
          style.SpacingBefore = 50f;
          style.SpacingAfter = 50f;
          var chrs = _doc.BeginUpdateCharacters(paragraph.Range);
          chrs.FontSize = 12f;
          chrs.Italic = true;
          chrs.Bold = false;
          _doc.EndUpdateCharacters(chrs);
          _doc.EndUpdateParagraphs(style);
        }


      }
    }

    /// <summary>
    /// Menu item reuses the title button handler.
    /// </summary>
    private void _menuItemAddTitle_Click(object sender, EventArgs e)
    {
      btnAddTitle_Click(sender, e);
    }

    /// <summary>
    /// Menu item reuses the date button handler.
    /// </summary>
    private void _menuItemAddDate_Click(object sender, EventArgs e)
    {
      btnAddDate_Click(sender, e);
    }

    /// <summary>
    /// Restores the default body and subject and restyles them; the checkbox and the saved flag are
    /// untouched, and nothing is stored until Save.
    /// </summary>
    private void _menuItemLoadDefault_Click(object sender, EventArgs e)
    {
      rtxtEmailTemplate.HtmlText = "<p>Nagłówek</p>" +
              "<p>{TYTUL}</p>" +
              "<p>Data udostępnienia: {DATA}</p>" +
              "<p>tekst wiadomości do użytkownika</p>";

      txtTitle.Text = "Tytuł wiadomości";
      SetParagraphsStyles();
    }

    /// <summary>
    /// Reverting the box re-enters this handler. For example, checking it with no saved template
    /// shows a message, sets the flag and sets Checked back to false; the re-entrant call sees the
    /// flag, clears it and returns. With a saved template, Yes or OK saves the new value and any
    /// other answer reverts it the same way.
    /// </summary>
    private void chxNotifyUsers_CheckedChanged(object sender, EventArgs e)
    {
      if (_checkChangedHandled)
      {
        _checkChangedHandled = false;
        return;
      }

      var checkedEdit = (DevExpress.XtraEditors.CheckEdit)sender;
      var check = checkedEdit.Checked;

      if (!_isNotifyMailSaved)
      {
        MessageBoxController.ShowInformation("Brak zapisanego szablonu dla instytucji."
                             + Environment.NewLine + "Najpierw zapisz szablon powiadomienia.");

        _checkChangedHandled = true;
        checkedEdit.Checked = !check;
      }
      else
      {
        var dialog = MessageBoxController.ShowQuestion("Czy zapisac zmianę ustawienia?");


        if (dialog == DialogResult.Yes || dialog == DialogResult.OK)
        {
          SaveNotifyUsers(check);
        }
        else
        {
          _checkChangedHandled = true;
          checkedEdit.Checked = !check;
        }
      }

    }

    /// <summary>
    /// On failure only a warning is shown; the checkbox is not reverted, so it can disagree with
    /// the stored value.
    /// </summary>
    private void SaveNotifyUsers(bool check)
    {
      var r = Services.ServicesProvider.Instance.InstitutionService.SetUsersNotify(check);


      if (r.Success == false)
      {
        MessageBoxController.ShowWarning("Próba zapisu do bazy danych zakończona niepowodzeniem");
      }
    }
  }
}
