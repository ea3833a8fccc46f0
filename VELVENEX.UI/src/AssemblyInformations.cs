using System;
using System.IO;
using System.Diagnostics;
using DevExpress.XtraEditors;
using Solmeren.CommonClasses;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;

/// <summary>
/// Statyczna klasa pozwalająca uruchamiać pliki z katalogu aplikacji.
/// </summary>
static class AssemblyInformations {

    /// <summary>
    /// Uruchamia aplikację pod wskazaną ścieżką w Katalogu aplikacji.
    /// </summary>
    /// <param name="fileName">Nazwa pliku zawierająca rozszerzenie.</param>
    public static void RunApplicationFile(this AssemblyInformation info, string fileName) {

        string filePath = Path.Combine(info.ApplicationDir, fileName);

        // A missing file is silently ignored, and errors from Process.Start reach the caller.
        if (File.Exists(filePath))
            Process.Start(filePath);

    }

    /// <summary>
    /// Wyświetla dokument dokumentacji tej aplikacji.
    /// </summary>
    public static void ShowApplicationDocumentation(this AssemblyInformation info) {

        string filePath = String.Empty;

        // Lookup order is Doc\Dokumentacja.pdf, then Doc\<edition>.pdf, then <edition>.pdf beside
        // the assembly, <edition> being the edition the splash shows under the program's name. The first file found is opened, and if none exists nothing is
        // shown.
        try {

            filePath = Path.Combine(Path.GetDirectoryName(info.CurrentAssembly.Location), @"Doc\Dokumentacja.pdf");
            if (File.Exists(filePath)) {
                Process.Start(filePath);
                return;
            }

            // Spaces in the edition become dots, so "Sample App" gives Doc\Sample.App.pdf.
            filePath = Path.Combine(Path.GetDirectoryName(info.CurrentAssembly.Location), @"Doc\" + DependencyInjectionController.Instance.GetInstance<ISplashControllerSingleton>().LegislatorVersionName.Replace(" ", ".") + @".pdf");
            if (File.Exists(filePath)) {
                Process.Start(filePath);
                return;
            }

            filePath = Path.Combine(Path.GetDirectoryName(info.CurrentAssembly.Location), DependencyInjectionController.Instance.GetInstance<ISplashControllerSingleton>().LegislatorVersionName.Replace(" ", ".") + @".pdf");
            if (File.Exists(filePath)) {
                Process.Start(filePath);
                return;
            }

        } catch (Exception ex) {
            // Any failure, including from Process.Start, only shows its message as a warning.
            VelvenexMessageBox.ShowWarning(ex.Message);
        }
    }

}
