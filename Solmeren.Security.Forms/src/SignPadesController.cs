/*
 * Removes, applies and checks PAdES signatures on PDF files, opening each file as a stream and
 * handing it to a TElPDFDocument. Removal strips every signature in place. Signing delegates to
 * SigningFormController with a fixed reason text and the date added. Verification validates
 * signatures in order until one fails. Both removal and verification open the file for read and
 * write, so it must exist and be writable.
 */
using System;
using System.Drawing;
using System.IO;
using Solmeren.Common.Enumerations;
using Solmeren.Security.SBXML.Signing;
using Solmeren.Security.Forms.Properties;
using SBPDF;


namespace Solmeren.Security.Forms
{
    public class SignPadesController : ISignPadesController
    {
        #region ISignPadesController Members

        public void RemoveSignPades(string filename)
        {
            RemoveSignFromPader(filename);
           
        }

        #endregion

        #region ClassMembers

        public static void RemoveSignFromPader(string filename)
        {
            using (
              FileStream fs = new FileStream(filename, FileMode.Open,
                                               FileAccess.ReadWrite))
            {
                using (TElPDFDocument doc = new TElPDFDocument())
                {
                    doc.Open(fs);
                    if (doc.Signed)
                    {
                        int countSignatures = doc.SignatureCount;
                        // Index 0 is removed on each pass and the count is read again, so the loop
                        // ends once the document reports none left; with three signatures it runs
                        // three times.
                        while (countSignatures > 0)
                        {
                          
                            doc.RemoveSignature(0);
                            countSignatures = doc.SignatureCount;
                        }

                       
                        // True is passed only on this branch, where signatures were removed; an
                        // unsigned file is closed with false.
                        doc.Close(true);
                    }
                    else
                    {
                        doc.Close(false);
                    }
                }
            }
           }


        public bool SignPades(string filename, SignSettings settings, string journalSymbol, DateTime signDate)
        {
            bool addDate = true;
           
            // The two empty strings and addDate being true are the same for every call made
            // through this controller.
            return SigningFormController.SignPades(filename, settings, journalSymbol,signDate, "Publikacja w dzienniku urzędowym.", String.Empty, String.Empty, addDate);
        }

        internal static Bitmap GetImageForJournalOffice(OfficialJournal journal)
        {
            // Only the Mpp journal has an image; every other journal yields null, which callers
            // must handle.
            if (journal == OfficialJournal.Mpp)  
            {
                return Resources.Clear_LORVONEX1;
            }

            return null;
        }


        public bool VerifyPadesSignature(string filename)
        {
            bool result = false;
            using (
              FileStream fs = new FileStream(filename, FileMode.Open,
                                               FileAccess.ReadWrite))
            {
                TElPDFDocument doc = new TElPDFDocument();
                doc.Open(fs);
                // An unsigned document, or one reporting zero signatures, leaves result false.
                if (doc.Signed)
                {
                    Int32 countSignatures = doc.SignatureCount;
                    for (Int32 i = 0; i < countSignatures; i++)
                    {
                        TElPDFSignature signature = doc.get_Signatures(i);
                        result = signature.Validate();
                        // Stops at the first signature that fails, so true means every signature
                        // validated.
                        if (!result)
                        {
                            break;
                        }
                        
                    }
                }
            }
            return result;
        }

        #endregion
    }
}
