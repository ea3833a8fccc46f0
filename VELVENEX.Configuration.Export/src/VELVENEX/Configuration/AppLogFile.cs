using Solmeren.Common.Extensions;
using System;
using System.IO;

namespace VELVENEX.Configuration
{
/// <summary>
/// Every public method opens and closes the file on each call, so no handle stays open between
/// writes.
/// </summary>
public static class AppLogFile
{
    /// <summary>
    /// Zapisuje tylko wiadomości w pliku log. Ślady wykonania prgramu 
    /// </summary>
    /// <param name="message">Wiadomość do zapisania w pliku log</param>
    /// <param name="logPath">Ścieżka do pliku log</param>
    public static void Trace(string message, string logPath)
    {
        // Any failure, such as a bad path, a locked file or a null path, is swallowed, so tracing
        // can never break the caller.
        try
        {
            // A missing file is created and an existing one is appended to, so earlier entries are
            // kept.
            if (!File.Exists(logPath))
            {
                using(StreamWriter w = File.CreateText(logPath))
                    trace(message, w);
            }
            else using(StreamWriter w = File.AppendText(logPath))
                trace(message, w);
                }
        catch
        {
            // ignorowanie błędów logowania
        }
    }
    /// <summary>
    /// Zapisuje wiadomości w pliku log. Wiadomości typu kiedy wszedłem do procedury ustawiania moneitoringu
    /// </summary>
    /// <param name="message">Wiadomość do zapisania w pliku log</param>
    /// <param name="logPath">Ścieżka do pliku log</param>
    public static void Log(string message, string logPath)
    {
        try
        {
            if (!File.Exists(logPath))
            {
                using(StreamWriter w = File.CreateText(logPath))
                    log(message, w);
            }
            else using(StreamWriter w = File.AppendText(logPath))
                log(message, w);
                }
        catch
        {
            // ignorowanie błędów logowania
        }
    }
    /// <summary>
    /// Zapisuje wyjątki w pliku log
    /// </summary>
    /// <param name="ex">Argumenty wyjątku</param>
    /// <param name="logPath">Ścieżka do pliku log</param>
    public static void LogException(
        Exception ex,
        string logPath)
    {
        // A null message makes logException skip the extra line and write only the timestamp and
        // exception details.
        LogException(
            message: null,
            ex: ex,
            logPath: logPath);
    }
    /// <summary>
    /// Zapisuje wyjątki w pliku log
    /// </summary>
    /// <param name="message">opcjonalny dodatkowy komunikat</param>
    /// <param name="ex">Argumenty wyjątku</param>
    /// <param name="logPath">Ścieżka do pliku log</param>
    public static void LogException(
        string message,
        Exception ex,
        string logPath)
    {
        try
        {
            if (!File.Exists(logPath))
            {
                using(StreamWriter w = File.CreateText(logPath))
                    logException(message, ex, w);
            }
            else using(StreamWriter w = File.AppendText(logPath))
                logException(message, ex, w);
                }
        catch
        {
            // ignorowanie błędów logowania
        }
    }
    /// <summary>
    /// Kasuje plik log
    /// </summary>
    /// <param name="logPath">Ścieżka do pliku log</param>
    public static void Clear(string logPath)
    {
        logPath.FileDelete();
        // Recreates the file as empty, so after Clear the log path always exists with zero length.
        // Unlike the logging methods, Clear has no try/catch, so I/O errors reach the caller.
        File.WriteAllText(logPath, String.Empty); // https://stackoverflow.com/a/16543205
    }

    private static void trace(string message, StreamWriter w)
    {
        w.WriteLine(message);
        // Closing here as well as in the caller's using block is harmless, because disposing an
        // already closed writer does nothing.
        w.Close();
    }
    private static void log(string message, StreamWriter w)
    {
        // The date and time come from two separate DateTime.Now reads, so they can disagree across
        // midnight.
        w.WriteLine(String.Format(format: "{0} {1} - {2}",
            arg0: DateTime.Now.ToShortDateStringPL(),
            arg1: DateTime.Now.ToShortTimeString(),
            arg2: message));

        w.Close();
    }
    private static void logException(
        string message,
        Exception ex,
        StreamWriter w)
    {
        // The blank line separates each exception block from earlier entries.
        w.WriteLine();
        w.WriteLine(String.Format(format: "{0} {1}",
            arg0: DateTime.Now.ToShortDateStringPL(),
            arg1: DateTime.Now.ToShortTimeString()));

        if(!String.IsNullOrEmpty(message)) w.WriteLine(message);
        w.WriteLine(ex.Message);
        // WriteLine(object) writes an empty line when there is no inner exception.
        w.WriteLine(ex.InnerException);
        w.WriteLine(ex.StackTrace);

        w.Close();
    }
}
}
