using System;

using Solmeren.Security.SBXML.Signing;
using Solmeren.Security.SBPadesSignature;

namespace Solmeren.Security.Forms
{
    /// <summary>
    /// Contract for signing a file by name under a journal symbol and date, checking that signature
    /// and removing it.
    /// </summary>
    public interface ISignPadesController
    {
        /// <summary>
        /// Подпись Пдф
        /// </summary>
        bool SignPades(string filename, SignSettings settings, string journalSymbol, DateTime signDate);

        /// <summary>
        /// Проверка подписи пдф
        /// </summary>
        bool VerifyPadesSignature(string filename);

        /// <summary>
        /// Удаление подписи пдф
        /// </summary>
        void RemoveSignPades(string filename);
    }
}
