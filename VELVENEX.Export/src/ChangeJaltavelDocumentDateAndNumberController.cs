using System;
using System.Text.RegularExpressions;
using System.Linq;
using Solmeren.Common.Extensions;
using Aspose.Words;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;

/// <summary>
/// Klasa odpowiedzialna za wyszukanie konkretnego paragrafu (daty aktu i tytułu rodzaju aktu) i podmiana jego zawartości na nową.
/// Zmienia datę oraz numer aktu w dokumencie DOCX pochodzącego z JALTAVEL.
/// </summary>
namespace VELVENEX.Export
{
    public class ChangeJaltavelDocumentDateAndNumberController : IDisposable
    {
        public void Dispose()
        {
        }

        public void ChangeJaltavelDocumentDateAndNumber(string docxFilePath, DateTime date, string number, LegalActType legalActType)
        {
            if (docxFilePath.FileExistsAndIsNotEmpty())
            {
                //Sprawdź obecność podpisu - dla Aspose usunięcie podpisu sprawi, że nie będzie można wykonać metody Document.Save() - bez tego plik nie zostanie zmodyfikowany.
                ControllerLegislator.GetLicense();
                Document doc = new Document(docxFilePath);
                // A signed file has its signature removed before editing, because Aspose cannot
                // save a signed document otherwise. It is re-read from disk beforehand, so the
                // in-memory doc still holds the signature.
                if (doc.DigitalSignatures.Count > 0)
                {
                    using (var docxSignController = new DocxSignController(docxFilePath, null))
                        docxSignController.RemoveSignFromDocx();
                }

                bool dateChanged = false, rodzajOrganuChanged = false; //zmienne deklarujące chęć przerwania aktualizacji dokumentu po zmienieniu zawartości paragrafów
                foreach (var currentSect in doc.Sections.OfType<Section>())
                {
                    foreach (var paragraph in currentSect.Body.Paragraphs.OfType<Paragraph>())
                    {
                        // DateTime.MinValue means "leave the date alone". Only the first paragraph
                        // with either date style is rewritten.
                        if (!dateChanged && date != DateTime.MinValue && paragraph.ParagraphFormat.Style.IsNotNull())
                        {
                            //Sprawdź czy paragraf jest paragrafem z datą aktu lub daty wydania obwieszczenia tekstu jednolitego.
                            if (paragraph.ParagraphFormat.Style.Name == "DATA_AKTU – data uchwalenia lub wydania aktu"
                                || paragraph.ParagraphFormat.Style.Name == "DATA_OTJ – data wydania obwieszczenia tekstu jednolitego")
                            {
                                // All Runs are replaced by one plain Run, so character formatting
                                // in the old Runs is lost.
                                paragraph.Runs.Clear();
                                paragraph.Runs.Add(new Run(doc, date.GetDateName("z dnia", "r."))); //wstaw nową datę.

                                dateChanged = true; //datę zmieniono, resztę można pominąć.
                            }
                        }

                        // An empty or null number leaves the act-type paragraph as it is. The new
                        // text is the type description, then " Nr " and the number.
                        if (!rodzajOrganuChanged && number.IsNotNullOrEmpty() && paragraph.ParagraphFormat.Style.IsNotNull() &&
                            paragraph.ParagraphFormat.Style.Name == "OZN_RODZ_AKTU – tzn. ustawa lub rozporządzenie i organ wydający")
                        {
                            paragraph.Runs.Clear();
                            paragraph.Runs.Add(new Run(doc, legalActType.GetDescription() + " Nr " + number)); //wstaw nowy tytuł rodzaju aktu i organu wydającego.

                            rodzajOrganuChanged = true; //zmieniono nr akt, resztę można pominąć.
                        }

                        //Zmiany zostały wprowadzone wyjdż z pętli
                        if (dateChanged & rodzajOrganuChanged)
                            break;
                    }
                }
                //zmieniono datę aktu, należy znaleźć i zmienić informację o dacie przyjęcia w tekście wstępnym załącznika
                if (dateChanged)
                    this.ApplyDateInfoToAttachmentsSectionIfExist(date, doc);

                // The file is saved only when something was replaced. Removing the signature alone
                // does not trigger a save here.
                if (dateChanged | rodzajOrganuChanged) //Sprawdź czy wystąpiły jakieś zmiany i zapisz dokument, jeśli zaszły.
                    doc.Save(docxFilePath);
            }
        }

        /// <summary>
        /// Na podstawie wzoza znajdź sekcję załączników, na końcu dokumentu i podmienij pewien paragraf na wybraną
        /// datę.
        /// </summary>
        /// <param name="date">data aktu</param>
        /// <param name="document">dokument docx</param>
        private void ApplyDateInfoToAttachmentsSectionIfExist(DateTime date, Document document)
        {
            var sectionsCount = document.Sections.Count;
            //niewypełniona data w postaci "z dnia ... r." (dopuszcza pojedyncze spacje wokół kropek)
            var datePattern = @"z dnia\s?\.+\s?r.";
            // Matches an unfilled date such as "z dnia ... r." or "z dnia...r.". The last "." is
            // unescaped, so any character is accepted there.
            Regex regEx = new Regex(datePattern, RegexOptions.IgnoreCase);
            //idź od końca
            for (var idx = sectionsCount - 1; idx >= 0; idx--)
            {
                // Sections are searched from last to first, and only the first matching Run found
                // is rewritten. A date split across several Runs is not matched.
                foreach (Paragraph paragraph in document.Sections[idx].Body.Paragraphs.OfType<Paragraph>())
                {
                    //szukaj pierwszego napotkanego tekstu wstępnego aktu o treści załącznik(i) do ...
                    if (paragraph.ParagraphFormat.Style.IsNotNull() && paragraph.ParagraphFormat.Style.Name == "TEKST\"Załącznik(i) do ...\"")
                    {
                        //znaleziono
                        foreach (Run ru in paragraph.Runs.OfType<Run>())
                        {
                            var m = regEx.Match(ru.Text);
                            if (m.Success)
                            {
                                ru.Text = regEx.Replace(ru.Text, date.GetDateName("z dnia", "r."));
                                //kończymy
                                return;
                            }
                        }
                    }
                }
            }
        }
    }
}
