/*
 * Builds and reads MIME messages whose content can be wrapped in up to three layers: signature,
 * compression and encryption. A subclass creates the object for each layer through the abstract
 * factory methods. Save picks one of eight routines from the three Enabled flags. Each routine
 * writes headers through EncodeHeader and AssembleHeader, stages inner layers in temporary streams
 * from RequestTempStream, and passes them outward to be signed, compressed and encrypted. Load
 * walks the same layers in reverse, decoding each header with DecodeHeader and DisassembleHeader,
 * swapping Source for the decrypted or decompressed temp stream, and finally decoding the payload
 * into Data. A UInt16 scope mask tells each header step which fields to write or read, so the save
 * routines and Load must agree on its values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO;
using System.ComponentModel;

using SBUtils;
using SBMIME;
using SBMIMEEnc;
using SBMIMEStream;
using SBHTTPSCommon;
using SBSHA;
using SBMD;

using Utils = SBUtils.__Global;
using ASUtils = SBASUtils.__Global;
using TMimeUtils = SBMIME.__Global;
using TUniversalDateTimeConversion = SBMIMEDateTime.__Global;
using SHA1 = SBSHA.__Global;
using MD5 = SBMD.__Global;

namespace SBASCommon
{
    /// <summary>
    /// Abstract base for a message with optional encryption, compression, signature and receipt
    /// request parts. Subclasses supply the concrete part objects and may override the Detect and
    /// Do hooks.
    /// </summary>
    [ToolboxItem(false)]
    public abstract class TElASMessage : TSBControlBase
    {
        /// <summary>
        /// Holds the result of the most recent progress callback only. The save and load routines
        /// test it after each long step and return early, leaving whatever output was already
        /// written in place.
        /// </summary>
        protected internal bool FCancelled;
        protected internal string FCharset;
        protected internal TSBASCharsetMode FCharsetMode;
        protected internal TElASCompression FCompression;
        /// <summary>
        /// Filled only by CalcContentDigest during Load; it is empty after construction and after
        /// Clear. It holds 20 bytes for SHA-1 or 16 bytes for MD5.
        /// </summary>
        protected internal Byte[] FContentDigest;
        protected internal TSBASSignatureDigestAlgorithm FContentDigestAlgorithm;
        protected internal string FContentType;
        /// <summary>
        /// dteAuto is a placeholder: ValidateSettings resolves it before saving, DecodeData treats
        /// it as binary, and DisassembleHeader resets it to dteAuto before reading
        /// Content-Transfer-Encoding.
        /// </summary>
        protected internal TSBASDataTransferEncoding FDataEncoding;
        /// <summary>
        /// new DateTime(0) means unset. ToOADate returns 0 for that value, and that is the test
        /// ValidateSettings and AssembleHeader use.
        /// </summary>
        protected internal DateTime FDate;
        /// <summary>
        /// Set once by Dispose so that a second Dispose call skips freeing the part objects again.
        /// </summary>
        protected internal bool FDisposed;
        protected internal TElASEncryption FEncryption;
        /// <summary>
        /// ProcessError appends every reported problem here, including ones the error handler chose
        /// to ignore. Load returns true only when this list is empty.
        /// </summary>
        protected internal TElASMessageErrorList FErrors;
        /// <summary>
        /// Like FDate, a zero value means unset: the time is then neither written into
        /// Content-Disposition nor applied to a file by SetFileOptions.
        /// </summary>
        protected internal DateTime FFileCreated;
        protected internal DateTime FFileModified;
        protected internal string FFileName;
        protected internal TSBASHeaderTransferEncoding FHeaderEncoding;
        protected internal bool FIgnoreFileWarnings;
        protected internal string FMessageID;
        protected internal TElASReceiptRequest FReceiptRequest;
        protected internal TElASSignature FSignature;
        protected internal string FSubject;
        /// <summary>
        /// Delegate fields behind the events declared at the end of the class. Each Do method
        /// invokes its field only when it is non-null, so an unset handler is skipped.
        /// </summary>
        protected internal TSBASMessageDecryptEvent FOnDecrypt;
        protected internal TSBASMessageDecryptEvent FOnDecryptIDs;
        protected internal TSBASMessageDecryptEvent FOnDecrypting;
        protected internal TSBASMessageErrorEvent FOnError;
        protected internal TSBASHeaderEvent FOnHeaderAssembled;
        protected internal TSBASHeaderEvent FOnHeaderParsed;
        protected internal TSBProgressEvent FOnProgress;
        protected internal TSBASStreamReleaseEvent FOnTempRelease;
        protected internal TSBASStreamRequestEvent FOnTempRequest;
        protected internal TSBASMessageSignEvent FOnSign;
        protected internal TSBASMessageSignEvent FOnSigning;
        protected internal TSBASProcessingStepStart FOnStepStart;
        protected internal TSBASMessageVerifyEvent FOnVerify;
        protected internal TSBASMessageVerifyEvent FOnVerifyIDs;
        protected internal TSBASMessageVerifyEvent FOnVerifying;


        /// <summary>
        /// Factory methods the constructor calls before any subclass constructor body runs.
        /// Overrides must therefore not rely on fields that the subclass constructor sets.
        /// </summary>
        protected internal abstract TElASCompression CreateCompression();

        protected internal abstract TElASEncryption CreateEncryption();

        protected internal abstract TElASReceipt CreateReceipt();

        protected internal abstract TElASReceiptRequest CreateReceiptRequest();

        protected internal abstract TElASSignature CreateSignature();

        /// <summary>
        /// Utils.FreeAndNil takes an object reference, so the typed reference is copied into an
        /// object local, passed by ref, and cast back with as. This lets one helper serve every
        /// field and stream type used here.
        /// </summary>
        private static void FreeAndNil<T>(ref T Obj) where T : class
        {
            object o = Obj;
            Utils.FreeAndNil(ref o);
            Obj = o as T;
        }

        /// <summary>
        /// Writes the header fields selected by the Scopes mask, then lets each enabled layer
        /// object add its own fields for the same mask, then raises OnHeaderAssembled. Bit 1
        /// selects the top-level fields and bit 32 the content fields. For example,
        /// EncodeHeader(33, ...) in the plain save path sets both bits, so a single header carries
        /// Date, Message-ID and the content description.
        /// </summary>
        protected internal virtual void AssembleHeader(TElMessageHeader Header, UInt16 Scopes)
        {
            // Bit 1 marks the outermost header. Every save routine includes it in exactly one
            // EncodeHeader call written to Dest.
            if ((1 & Scopes) > 0)
            {
                // The local FDate is converted to UTC before formatting in HTTP date style. Load
                // reverses this with HTTPTimeToDateTime.
                Header.AddField("Date", TElHTTPUtils.DateTimeToHTTPTime(FDate.ToUniversalTime()), false);
                Header.AddField("Message-ID", FMessageID, false);
                // An empty or null subject produces no Subject field at all, rather than an empty
                // one.
                if ((FSubject != null) && (FSubject.Length > 0))
                    Header.AddField("Subject", FSubject, false);
                // The receipt request writes its own fields only when enabled, so a disabled
                // request leaves no trace in the header.
                if (FReceiptRequest.Enabled)
                    FReceiptRequest.Save(Header);
            }
            // Bit 32 marks the header placed directly in front of the encoded payload.
            if ((32 & Scopes) > 0)
            {
                if ((FContentType != null) && (FContentType.Length > 0))
                    Header.AddField("Content-Type", FContentType, false);
                // The disposition is always inline. The file name and dates are added as
                // parameters only when a name is set.
                TElMessageHeaderField cdf = Header.AddField("Content-Disposition", "inline", false);
                if ((FFileName != null) && (FFileName.Length > 0))
                {
                    cdf.AddParam("filename", FFileName);
                    // A zero OADate means the time was never set, so the parameter is omitted.
                    // Dates are formatted as RFC 822 strings, which DisassembleHeader parses back.
                    if (FFileCreated.ToOADate() != 0)
                        cdf.AddParam("creation-date", TUniversalDateTimeConversion.UniversalDateTimeToRFC822DateTimeString(FFileCreated));
                    if (FFileModified.ToOADate() != 0)
                        cdf.AddParam("modification-date", TUniversalDateTimeConversion.UniversalDateTimeToRFC822DateTimeString(FFileModified));
                }
                // s stays null for dteAuto. ValidateSettings replaces dteAuto before any save
                // routine runs, so a saved header always gets one of the four names.
                String s = null;
                switch (FDataEncoding)
                {
                    case TSBASDataTransferEncoding.dte7Bit:
                        s = "7bit";
                        break;
                    case TSBASDataTransferEncoding.dte8Bit:
                        s = "8bit";
                        break;
                    case TSBASDataTransferEncoding.dteBinary:
                        s = "binary";
                        break;
                    case TSBASDataTransferEncoding.dteBase64:
                        s = "base64";
                        break;
                }
                Header.AddField("Content-Transfer-Encoding", s, false);
            }
            // The layer objects are asked in the order encryption, compression, signature. Each
            // one decides from Scopes which of its fields belong to this header.
            if (FEncryption.Enabled)
                FEncryption.AssembleHeader(Header, Scopes);
            if (FCompression.Enabled)
                FCompression.AssembleHeader(Header, Scopes);
            if (FSignature.Enabled)
                FSignature.AssembleHeader(Header, Scopes);
            // Runs last, so an OnHeaderAssembled handler sees the complete field list and can
            // still change it before EncodeHeader assembles the bytes.
            DoHeaderAssembled(Header, Scopes);
        }

        /// <summary>
        /// Hashes DataSize bytes from the current position of Data and stores the digest and
        /// algorithm in FContentDigest and FContentDigestAlgorithm. Any algorithm other than SHA-1
        /// is treated as MD5. The stream position is restored afterward, so callers can go on to
        /// parse the same bytes.
        /// </summary>
        protected internal virtual void CalcContentDigest(TSBASSignatureDigestAlgorithm Algorithm, Stream Data, Int64 DataSize)
        {
            Int64 StartPos = Data.Position;
            try
            {
                // A negative size means hash to the end. Load passes -1 for the decrypted and
                // decompressed streams, so the whole decoded layer is hashed.
                if (DataSize < 0)
                    DataSize = Data.Length - StartPos;

                // Reads proceed in 8 KB chunks. For 20000 bytes the loop reads 8192, 8192 and then
                // 3616, passing the count actually returned by Read to the hash.
                byte[] buffer = new byte[8192];
                if (Algorithm == TSBASSignatureDigestAlgorithm.sdaSHA1)
                {
                    TSHA1Context SHA1Context = new TSHA1Context();
                    SHA1.InitializeSHA1(ref SHA1Context);
                    while (DataSize > 0)
                    {
                        int Avail = (int)Math.Min(8192, DataSize);
                        Avail = Data.Read(buffer, 0, Avail);
                        SHA1.HashSHA1(ref SHA1Context, buffer, (uint)Avail);
                        DataSize -= Avail;
                    }
                    TMessageDigest160 SHA1Dgst = SHA1.FinalizeSHA1(ref SHA1Context);
                    FContentDigest = Utils.DigestToByteArray160(SHA1Dgst);
                }
                else
                {
                    TMD5Context MD5Context = new TMD5Context();
                    MD5.InitializeMD5(ref MD5Context);
                    while (DataSize > 0)
                    {
                        int Avail = (int)Math.Min(8192, DataSize);
                        Avail = Data.Read(buffer, 0, Avail);
                        MD5.HashMD5(ref MD5Context, buffer, (uint)Avail);
                        DataSize -= Avail;
                    }
                    TMessageDigest128 MD5Dgst = MD5.FinalizeMD5(ref MD5Context);
                    FContentDigest = Utils.DigestToByteArray128(MD5Dgst);
                }
                // The algorithm is recorded only after a digest has been computed, so the pair
                // always describes the same hash.
                FContentDigestAlgorithm = Algorithm;
            }
            finally
            {
                // Restoring the position in finally keeps Data usable for the next parse step,
                // even if a read or hash call throws.
                Data.Position = StartPos;
            }
        }

        /// <summary>
        /// Attached to the compression object by the constructor. It forwards the layer's error
        /// into ProcessError, so layer errors are recorded and may throw just like the message's
        /// own errors.
        /// </summary>
        protected internal void CompressionErrorHandler(Object Sender, int Code, String Description, bool Critical,
          TSBASDispositionModifier Modifier)
        {
            ProcessError(Modifier, Code, Description, Critical);
        }

        /// <summary>
        /// Decodes Size bytes starting at Start in Source, using the transfer encoding read from
        /// the header, and writes the raw payload to Dest. Progress is reported before and after
        /// the copy, and a cancel at any point returns early.
        /// </summary>
        protected internal virtual void DecodeData(Stream Source, Int64 Start, Int64 Size, Stream Dest)
        {
            // A header without Content-Transfer-Encoding leaves dteAuto. This step makes it binary
            // for decoding and also stores that value in FDataEncoding.
            if (FDataEncoding == TSBASDataTransferEncoding.dteAuto)
                FDataEncoding = TSBASDataTransferEncoding.dteBinary;
            // The decoder stream reads Source from its current position, so the position must be
            // set before the wrapper is created.
            Source.Position = Start;
            TElMimeEncodingStream psr = null;
            switch (this.FDataEncoding)
            {
                case TSBASDataTransferEncoding.dte7Bit:
                    // Each decoder is limited to Size bytes of Source, so bytes after the part
                    // body, such as a multipart boundary, are not decoded.
                    psr = new TEl7BitStream(Source, (int)Size, 0);
                    break;
                case TSBASDataTransferEncoding.dte8Bit:
                    psr = new TEl8BitStream(Source, (int)Size, 0);
                    break;
                case TSBASDataTransferEncoding.dteBinary:
                    psr = new TElBinaryStream(Source, (int)Size, 0);
                    break;
                case TSBASDataTransferEncoding.dteBase64:
                    psr = new TElBase64Stream(Source, (int)Size, 0);
                    break;
            }
            try
            {
                // Reports zero of Size first, which gives a handler the chance to cancel before
                // any byte is written to Dest.
                if (DoProgressCancel(Size, 0))
                    return;
                // The copy reports through InternalProgressHandler, so a cancel inside the copy
                // sets FCancelled as well.
                ASUtils.CopyStream(psr, Dest, 0, Size, false, new TSBProgressEvent(InternalProgressHandler));
                // FCancelled catches a cancel raised during the copy. The final call reports
                // completion and gives one last chance to cancel.
                if (FCancelled || DoProgressCancel(Size, Size))
                    return;
            }
            finally
            {
                FreeAndNil(ref psr);
            }
        }

        /// <summary>
        /// Reads the raw header block from Stream and parses it into a new header object, which the
        /// caller then owns. A charset problem is recorded as a warning (9998); any other parse
        /// failure is critical (9997) and throws.
        /// </summary>
        protected internal virtual TElMessageHeader DecodeHeader(Stream Stream)
        {
            byte[] Buffer = TMimeUtils.GetHeaderFromStream(Stream);
            TElMessageHeader Header = new TElMessageHeader();
            try
            {
                // Header.Parse uses a 1-based start position within the header buffer.
                int Pos = 1;
                Byte[] Charset;
                // In message-defined mode an empty charset is passed, so the parser takes the
                // charset from the message itself. Otherwise the configured FCharset is used.
                if (FCharsetMode == TSBASCharsetMode.cmMessageDefined)
                    Charset = Utils.EmptyBuffer;
                else
                    Charset = Utils.BytesOfString(FCharset);
                // The last argument tells the parser to force the supplied charset only in
                // user-defined mode.
                int res = Header.Parse(Buffer, ref Pos, ref Charset, FCharsetMode == TSBASCharsetMode.cmUserDefined);
                // Result 1 is a recoverable charset problem; any other nonzero result is treated
                // as a malformed header.
                if (res != 0)
                    if (res == 1)
                        ProcessError(TSBASDispositionModifier.dmWarning, 9998, "Invalid charset in message header", false);
                    else
                        ProcessError(TSBASDispositionModifier.dmError, 9997, "Invalid message header", true);
            }
            catch
            {
                // Frees the header if parsing or ProcessError throws, so a failed decode returns
                // nothing that needs freeing.
                FreeAndNil(ref Header);
                throw;
            }
            return Header;
        }

        /// <summary>
        /// Used by ValidateSettings when no charset was set. Subclasses may override it.
        /// </summary>
        protected internal virtual String DetectCharset()
        {
            return "utf-8";
        }

        /// <summary>
        /// Chooses a MIME type from the extension of FFileName. For example, invoice.edi gives
        /// application/edifact, while data.txt or an empty file name gives
        /// application/octet-stream.
        /// </summary>
        protected internal virtual String DetectContentType()
        {
            if ((FFileName == null) || (FFileName.Length == 0))
                return "application/octet-stream";
            else
            {
                String ext = Path.GetExtension(FFileName);
                if (Utils.SameText(ext, ".edi"))
                    return "application/edifact";
                else if (Utils.SameText(ext, ".x12"))
                    return "application/edi-x12";
                else if (Utils.SameText(ext, ".xml"))
                    return "application/xml";
                else
                    return "application/octet-stream";
            }
        }

        /// <summary>
        /// Encrypted content is left binary because the encryption layer carries it. Otherwise
        /// base64 is used for the payload.
        /// </summary>
        protected internal virtual TSBASDataTransferEncoding DetectDataEncoding(Stream Data)
        {
            if (FEncryption.Enabled)
                return TSBASDataTransferEncoding.dteBinary;
            else
                return TSBASDataTransferEncoding.dteBase64;
        }

        /// <summary>
        /// Used by ValidateSettings when the header encoding is hteAuto. The result indexes the
        /// __Global.Encodings table in EncodeHeader.
        /// </summary>
        protected internal virtual TSBASHeaderTransferEncoding DetectHeaderEncoding()
        {
            return TSBASHeaderTransferEncoding.hteQuotedPrintable;
        }

        /// <summary>
        /// Reads back the fields that AssembleHeader writes for the given Scopes, and may add bits
        /// to Scopes so later steps know which fields were found. Callers pass Scopes by ref and
        /// then hand the updated value to DoHeaderParsed, so the event sees the widened mask.
        /// </summary>
        protected internal virtual void DisassembleHeader(TElMessageHeader Header, ref UInt16 Scopes)
        {
            TElMessageHeaderField mhf;
            String s;

            // For the outermost header, each message field is reset before it is read, so values
            // left over from earlier use cannot survive a header that lacks them.
            if ((1 & Scopes) > 0)
            {
                // A missing Date field leaves the unset zero date rather than an error.
                FDate = new DateTime(0);
                mhf = Header.GetField("Date", 0);
                if (mhf != null)
                {
                    // An unparsable date is only a warning (9999). It throws only if the error
                    // handler clears Ignore.
                    try
                    {
                        FDate = TElHTTPUtils.HTTPTimeToDateTime(mhf.Value);
                    }
                    catch
                    {
                        ProcessError(TSBASDispositionModifier.dmWarning, 9999, "Invalid message date", false);
                    }
                }
                FMessageID = "";
                mhf = Header.GetField("Message-ID", 0);
                if (mhf != null)
                    FMessageID = mhf.Value;
                else
                    ProcessError(TSBASDispositionModifier.dmError, 10002, "No message ID specified", false);
                FSubject = "";
                mhf = Header.GetField("Subject", 0);
                if (mhf != null)
                    FSubject = mhf.Value;
                // Only the outermost layer present is checked here: encryption first, then
                // compression, then signature. If none is enabled, the top header also carries the
                // content fields, so bit 32 is added.
                FReceiptRequest.Load(Header);
                FEncryption.DisassembleHeader(Header, ref Scopes);
                if (!FEncryption.Enabled)
                {
                    FCompression.DisassembleHeader(Header, ref Scopes);
                    if (!FCompression.Enabled)
                    {
                        FSignature.DisassembleHeader(Header, ref Scopes);
                        if (!FSignature.Enabled)
                            ASUtils.Include(ref Scopes, 32);
                    }
                }
            }
            // The exact-value checks below only match masks without bit 1, since every listed
            // value is even. They decide which layer object examines an inner header. For example,
            // Load passes 4 after decrypting, and a header with no compression or signature then
            // gets bit 32.
            if (Scopes == 4)
            {
                FCompression.DisassembleHeader(Header, ref Scopes);
                if (!FCompression.Enabled)
                {
                    FSignature.DisassembleHeader(Header, ref Scopes);
                    if (!FSignature.Enabled)
                        ASUtils.Include(ref Scopes, 32);
                }
            }
            else if ((Scopes == 16) || (Scopes == 20))
            {
                // Values 16 and 20 (16 plus 4) come from the first part of a signed multipart.
                // Inside it, only compression is checked before the content fields are assumed.
                FCompression.DisassembleHeader(Header, ref Scopes);
                if (!FCompression.Enabled)
                    ASUtils.Include(ref Scopes, 32);
            }
            else if ((Scopes == 2048) || (Scopes == 2052))
            {
                // Values 2048 and 2052 (2048 plus 4) come from the header found after
                // decompression. A signature may follow there; if none is enabled, bit 32 is
                // added.
                FSignature.DisassembleHeader(Header, ref Scopes);
                if (!FSignature.Enabled)
                    ASUtils.Include(ref Scopes, 32);
            }
            else if ((Scopes == 2064) || (Scopes == 2068))
                ASUtils.Include(ref Scopes, 32);
            // Values 2064 and 2068 above are a signed part inside a compressed layer, which always
            // carries content fields. From here, any mask with bit 32 set reads them.
            if ((32 & Scopes) > 0)
            {
                FContentType = "";
                mhf = Header.GetField("Content-Type", 0);
                if (mhf != null)
                    FContentType = mhf.Value;
                else
                    ProcessError(TSBASDispositionModifier.dmWarning, 10009, "No content type specified", false);
                mhf = Header.GetField("Content-Disposition", 0);
                if (mhf != null)
                {
                    s = mhf.Value;
                    // Only inline and attachment are accepted. Anything else is a critical error
                    // (10011) and always throws.
                    if (!Utils.SameText(s, "inline") && !Utils.SameText(s, "attachment"))
                        ProcessError(TSBASDispositionModifier.dmError, 10011, String.Format("'{0}' is invalid or not supported disposition", s), true);
                    // The file name and times are reset only when a Content-Disposition field
                    // exists. Without one, the values set by Clear are kept.
                    FFileName = "";
                    int pi = mhf.GetParamIndexByName("filename");
                    if (pi >= 0)
                        FFileName = mhf.GetParamValue(pi);
                    else if (!FIgnoreFileWarnings)
                        ProcessError(TSBASDispositionModifier.dmWarning, 10012, "No file name specified", false);
                    // A missing creation date warns (10013) unless IgnoreFileWarnings is set. A
                    // malformed one is reported with the critical modifier but as non-critical
                    // (10014), leaving FFileCreated as the conversion left it.
                    FFileCreated = new DateTime(0);
                    pi = mhf.GetParamIndexByName("creation-date");
                    if (pi >= 0)
                    {
                        s = mhf.GetParamValue(pi);
                        // RFC822TimeStringToUniversalTime writes into FFileCreated by ref and
                        // returns false on failure.
                        if (!TUniversalDateTimeConversion.RFC822TimeStringToUniversalTime(s, ref FFileCreated))
                            ProcessError(TSBASDispositionModifier.dmCritical, 10014, String.Format("'{0}' is not valid file creation date", s), false);
                    }
                    else if (!FIgnoreFileWarnings)
                        ProcessError(TSBASDispositionModifier.dmWarning, 10013, "No file creation time specified", false);
                    FFileModified = new DateTime(0);
                    pi = mhf.GetParamIndexByName("modification-date");
                    if (pi >= 0)
                    {
                        s = mhf.GetParamValue(pi);
                        if (!TUniversalDateTimeConversion.RFC822TimeStringToUniversalTime(s, ref FFileModified))
                            ProcessError(TSBASDispositionModifier.dmCritical, 10016,String.Format("'{0}' is not valid file modification date", s), false);
                    }
                    else if (!FIgnoreFileWarnings)
                        ProcessError(TSBASDispositionModifier.dmWarning, 10015, "No file modification time specified", false);
                }
                else
                    ProcessError(TSBASDispositionModifier.dmWarning, 10010, "No content disposition specified", false);
                // dteAuto remains only when the field is absent. DecodeData then falls back to
                // binary.
                FDataEncoding = TSBASDataTransferEncoding.dteAuto;
                mhf = Header.GetField("Content-Transfer-Encoding", 0);
                if (mhf != null)
                {
                    s = mhf.Value;
                    // The four names written by AssembleHeader are mapped back. Any other value is
                    // critical (10018) and throws.
                    if (Utils.SameText(s, "7bit"))
                        FDataEncoding = TSBASDataTransferEncoding.dte7Bit;
                    else if (Utils.SameText(s, "8bit"))
                        FDataEncoding = TSBASDataTransferEncoding.dte8Bit;
                    else if (Utils.SameText(s, "binary"))
                        FDataEncoding = TSBASDataTransferEncoding.dteBinary;
                    else if (Utils.SameText(s, "base64"))
                        FDataEncoding = TSBASDataTransferEncoding.dteBase64;
                    else
                        ProcessError(TSBASDispositionModifier.dmError, 10018, String.Format("'{0}' is invalid or not supported transfer encoding", s), true);
                }
                else
                    ProcessError(TSBASDispositionModifier.dmError, 10017, "No content transfer encoding specified", false);
            }
            // Bit 16 is set by Load for the first part of a signed message, and bit 512 for the
            // signature part. Both send the same header to the signature object, which reads its
            // own fields for that scope.
            if ((16 & Scopes) > 0)
                FSignature.DisassembleHeader(Header, ref Scopes);
            // Runs even after the bit 16 step, so a mask with both bits set would pass the header
            // to the signature object twice.
            if ((512 & Scopes) > 0)
                FSignature.DisassembleHeader(Header, ref Scopes);
        }

        /// <summary>
        /// Frees the signature, receipt request, encryption and error list on an explicit dispose.
        /// FDisposed makes later calls do nothing.
        /// </summary>
        protected internal override void Dispose(Boolean Disposing)
        {
            if (!FDisposed)
            {
                try
                {
                    if (Disposing)
                    {
                        FreeAndNil(ref FSignature);
                        FreeAndNil(ref FReceiptRequest);
                        FreeAndNil(ref FEncryption);
                        FreeAndNil(ref FErrors);
                    }
                    FDisposed = true;
                }
                finally
                {
                    // The base class is disposed in finally, so it is released even if freeing one
                    // of the owned objects throws.
                    base.Dispose(Disposing);
                }
            }
        }

        /// <summary>
        /// The Do methods below raise the matching event when a handler is attached. Subclasses can
        /// override them to react without subscribing.
        /// </summary>
        protected internal virtual void DoDecrypt(TElASMessageDecryptor Decryptor)
        {
            if (FOnDecrypt != null)
                FOnDecrypt(this, Decryptor);
        }

        protected internal virtual void DoDecryptIDs(TElASMessageDecryptor Decryptor)
        {
            if (FOnDecryptIDs != null)
                FOnDecryptIDs(this, Decryptor);
        }

        protected internal virtual void DoDecrypting(TElASMessageDecryptor Decryptor)
        {
            if (FOnDecrypting != null)
                FOnDecrypting(this, Decryptor);
        }

        /// <summary>
        /// Modifier, ReportTag and Ignore are passed by ref, so a handler can change the
        /// disposition, the report tag and whether ProcessError throws. With several handlers, each
        /// one sees the changes made by the one before.
        /// </summary>
        protected internal virtual void DoError(int Code, String Description, bool Critical, ref TSBASDispositionModifier Modifier,
          ref String ReportTag, ref bool Ignore)
        {
            if (FOnError != null)
                FOnError(this, Code, Description, Critical, ref Modifier, ref ReportTag, ref Ignore);
        }

        protected internal virtual void DoHeaderAssembled(TElMessageHeader Header, UInt16 Scopes)
        {
            if (FOnHeaderAssembled != null)
                FOnHeaderAssembled(this, Header, Scopes);
        }

        protected internal virtual void DoHeaderParsed(TElMessageHeader Header, UInt16 Scopes)
        {
            if (FOnHeaderParsed != null)
                FOnHeaderParsed(this, Header, Scopes);
        }

        protected internal virtual void DoReleaseTempStream(Stream Stream)
        {
            if (FOnTempRelease != null)
                FOnTempRelease(this, Stream);
        }

        /// <summary>
        /// Handlers supply a stream and say whether this class should free it. With several
        /// handlers attached, the values from the last one remain.
        /// </summary>
        protected internal virtual void DoRequestTempStream(ref Stream Stream, ref bool FreeStream)
        {
            if (FOnTempRequest != null)
                FOnTempRequest(this, out Stream, out FreeStream);
        }

        protected internal virtual void DoSign(TElASMessageSigner Signer)
        {
            if (FOnSign != null)
                FOnSign(this, Signer);
        }

        protected internal virtual void DoSigning(TElASMessageSigner Signer)
        {
            if (FOnSigning != null)
                FOnSigning(this, Signer);
        }

        protected internal virtual void DoStepStart(TSBASMessageProcessingStep Step, bool ProgressAvailable)
        {
            if (FOnStepStart != null)
                FOnStepStart(this, Step, ProgressAvailable);
        }
       
        /// <summary>
        /// Asks the progress handler whether to stop. FCancelled is overwritten on every call, so a
        /// later call that returns false clears an earlier cancel.
        /// </summary>
        protected internal virtual bool DoProgressCancel(Int64 Total, Int64 Current)
        {
            bool cancel = false;
            if (FOnProgress != null)
                FOnProgress(this, Total, Current, ref cancel);
            FCancelled = cancel;
            return cancel;
        }

        protected internal virtual void DoVerify(TElASMessageVerifier Verifier)
        {
            if (FOnVerify != null)
                FOnVerify(this, Verifier);
        }

        protected internal virtual void DoVerifyIDs(TElASMessageVerifier Verifier)
        {
            if (FOnVerifyIDs != null)
                FOnVerifyIDs(this, Verifier);
        }

        protected internal virtual void DoVerifying(TElASMessageVerifier Verifier)
        {
            if (FOnVerifying != null)
                FOnVerifying(this, Verifier);
        }

        /// <summary>
        /// Encodes Source from its current position to its end into Dest using FDataEncoding, which
        /// must already be resolved from dteAuto. Progress and cancellation work as in DecodeData.
        /// </summary>
        protected internal virtual void EncodeData(Stream Source, Stream Dest)
        {
            // Each encoder wraps Dest with no size limit (-1), so it accepts whatever is written
            // to it.
            TElMimeEncodingStream psr = null;
            switch (this.FDataEncoding)
            {
                case TSBASDataTransferEncoding.dte7Bit:
                    psr = new TEl7BitStream(Dest, -1, 0);
                    break;
                case TSBASDataTransferEncoding.dte8Bit:
                    psr = new TEl8BitStream(Dest, -1, 0);
                    break;
                case TSBASDataTransferEncoding.dteBinary:
                    psr = new TElBinaryStream(Dest, -1, 0);
                    break;
                case TSBASDataTransferEncoding.dteBase64:
                    psr = new TElBase64Stream(Dest, -1, 0);
                    break;
            }
            try
            {
                // Only the bytes after the current position are counted. A caller whose Data
                // stream is not at the start saves just the rest of it.
                Int64 Size = Source.Length - Source.Position;
                if (DoProgressCancel(Size, 0))
                    return;
                // The copy starts at Source.Position, so the encoder receives the same range that
                // Size was computed from.
                ASUtils.CopyStream(Source, psr, Source.Position, Size, false, new TSBProgressEvent(InternalProgressHandler));
                // Flush pushes any output the encoder still holds into Dest before the wrapper is
                // freed, so the tail of the payload is not lost.
                psr.Flush();
                // FCancelled catches a cancel raised during the copy. The last call reports
                // completion.
                if (FCancelled || DoProgressCancel(Size, Size))
                    return;
            }
            finally
            {
                FreeAndNil(ref psr);
            }
        }

        /// <summary>
        /// Assembles a header for the given Scopes and writes it, followed by an empty line that
        /// ends the header block, to Dest at its current position. A failed assembly throws 9994
        /// with the scope value in the message.
        /// </summary>
        protected internal virtual void EncodeHeader(UInt16 Scopes, Stream Dest)
        {
            TElMessageHeader Header = new TElMessageHeader();
            try
            {
                AssembleHeader(Header, Scopes);
                Byte[] Buffer = null;
                // The charset bytes and the header encoding from ValidateSettings govern how field
                // values are encoded. FHeaderEncoding indexes the Encodings table, so it must not
                // be left at hteAuto.
                int res = Header.Assemble(ref Buffer, Utils.BytesOfString(FCharset),
                  __Global.Encodings[(int)this.FHeaderEncoding], null);
                if (res != 0)
                    throw new EElASMessageError(String.Format("Failed to assemble a message header. Scopes: {0}", Scopes),
                      9994, 0);
                Dest.Write(Buffer, 0, Buffer.Length);
                // The empty line separates this header from the body that the caller writes next.
                ASUtils.WriteLine(Dest, "");
            }
            finally
            {
                FreeAndNil(ref Header);
            }
        }

        /// <summary>
        /// These handlers are attached to the encryption object by the constructor and forward its
        /// events to the message's own events, with this message as sender.
        /// </summary>
        protected internal void EncryptionDecryptHandler(Object Sender, TElASMessageDecryptor Decryptor)
        {
            DoDecrypt(Decryptor);
        }

        protected internal void EncryptionDecryptIDsHandler(Object Sender, TElASMessageDecryptor Decryptor)
        {
            DoDecryptIDs(Decryptor);
        }

        protected internal void EncryptionDecryptingHandler(Object Sender, TElASMessageDecryptor Decryptor)
        {
            DoDecrypting(Decryptor);
        }

        protected internal void EncryptionErrorHandler(Object Sender, int Code, String Description, bool Critical,
          TSBASDispositionModifier Modifier)
        {
            ProcessError(Modifier, Code, Description, Critical);
        }

        /// <summary>
        /// Maps an error code to the disposition tag recorded with it. For example, 10004 gives
        /// decryption-failed, 8204 gives integrity-check-failed, and a header error such as 9997
        /// falls to unexpected-processing-error. An OnError handler may still replace the tag.
        /// </summary>
        protected internal virtual String GetErrorReportTag(int Code, TSBASDispositionModifier Modifier, bool Critical)
        {
            switch (Code)
            {
                case 10003:
				case 10004:
				case 10006:
				case 10008:
				case 10035:
                  return "decryption-failed";
                case 8203:
				case 8204:
				case 8205:
				case 8211:
				case 8212:
				case 8214:
				case 8215:
                  return "integrity-check-failed";
                case 10020:
				case 10021:
				case 10022:
				case 10023:
                  return "unsupported format";
                case 10024:
				case 10026:
				case 10027:
                  return "unsupported mic-algorithms";
                case 8194:
				case 8199:
                  return "authentication-failed";
                default:
                  return "unexpected-processing-error";
            }
        }

        /// <summary>
        /// Shared by the stream copies and all layer objects. A cancel from any of them passes
        /// through DoProgressCancel and sets FCancelled.
        /// </summary>
        protected internal void InternalProgressHandler(Object Sender, Int64 Total, Int64 Current, ref bool Cancel)
        {
            Cancel = DoProgressCancel(Total, Current);
        }

        /// <summary>
        /// Central error path. The error is offered to OnError, recorded in FErrors, and then
        /// thrown as EElASMessageError unless it is non-critical and the handler left Ignore true.
        /// </summary>
        protected internal virtual void ProcessError(TSBASDispositionModifier Modifier, int Code, String Description,
          bool Critical)
        {
            // Non-critical errors default to being skipped, while critical ones default to not
            // skipped. A handler can flip this only for non-critical errors, since Critical still
            // forces the throw.
            bool Skip = !Critical;
            String ReportTag = GetErrorReportTag(Code, Modifier, Critical);
            // The handler may rewrite Modifier and ReportTag, and the recorded entry uses the
            // rewritten values.
            DoError(Code, Description, Critical, ref Modifier, ref ReportTag, ref Skip);
            // The entry is recorded before any throw, so even an error that aborts Load or Save
            // appears in Errors.
            FErrors.Add(Code, ReportTag, Description, Modifier,  true);
            // A handler that sets Ignore to false turns a warning into an exception with the same
            // code and description.
            if (Critical || !Skip)
                throw new EElASMessageError(Description, Code, 0);
        }

        protected internal virtual void ReceiptRequestErrorHandler(Object Sender, int Code, String Description, bool Critical,
          TSBASDispositionModifier Modifier)
        {
            ProcessError(Modifier, Code, Description, Critical);
        }

        /// <summary>
        /// Returns a temp stream to its source: a stream this class created is freed, and one
        /// supplied by OnTempRequest goes back through OnTempRelease. A null stream is ignored.
        /// </summary>
        protected internal virtual void ReleaseTempStream(ref Stream Stream, bool FreeStream)
        {
            if (Stream != null)
                if (FreeStream)
                    FreeAndNil(ref Stream);
                else
                {
                    DoReleaseTempStream(Stream);
                    // Clearing the reference lets the save and load routines release a temp stream
                    // early and release it again in finally without effect.
                    Stream = null;
                }
        }

        /// <summary>
        /// Tries the OnTempRequest handler first. If it supplies no stream, an in-memory stream is
        /// created and marked to be freed here.
        /// </summary>
        protected internal virtual void RequestTempStream(out Stream Stream, out bool FreeStream)
        {
            Stream = null;
            FreeStream = false;
            DoRequestTempStream(ref Stream, ref FreeStream);
            if (Stream == null)
            {
                // The in-memory fallback holds the whole intermediate layer, so large messages
                // need memory for each temp stream that is alive at once.
                Stream = new TElMemoryStream();
                FreeStream = true;
            }
        }

        /// <summary>
        /// Replaces the charset only when the new value differs by Utils.SameText. The value is
        /// used by DecodeHeader, the Load parse calls and EncodeHeader.
        /// </summary>
        protected internal virtual void SetCharset(String Value)
        {
            if (!Utils.SameText(Value, FCharset))
                FCharset = Value;
        }

        protected internal virtual void SetCharsetMode(TSBASCharsetMode Value)
        {
            if (FCharsetMode != Value)
                FCharsetMode = Value;
        }

        /// <summary>
        /// Unlike the other setters, this assigns unconditionally, so dteAuto can be set again to
        /// request detection on the next save.
        /// </summary>
        protected internal virtual void SetDataEncoding(TSBASDataTransferEncoding Value)
        {
            FDataEncoding = Value;
        }

        protected internal virtual void SetHeaderEncoding(TSBASHeaderTransferEncoding Value)
        {
            if (FHeaderEncoding != Value)
                FHeaderEncoding = Value;
        }

        /// <summary>
        /// These handlers are attached to the signature object by the constructor and route its
        /// error, signing and verifying events through this message.
        /// </summary>
        protected internal void SignatureErrorHandler(Object Sender, int Code, String Description, bool Critical,
          TSBASDispositionModifier Modifier)
        {
            ProcessError(Modifier, Code, Description, Critical);
        }

        protected internal void SignatureSignHandler(Object Sender, TElASMessageSigner Signer)
        {
            DoSign(Signer);
        }

        protected internal void SignatureSigningHandler(Object Sender, TElASMessageSigner Signer)
        {
            DoSigning(Signer);
        }

        protected internal void SignatureVerifyHandler(Object Sender, TElASMessageVerifier Verifier)
        {
            DoVerify(Verifier);
        }

        protected internal void SignatureVerifyIDsHandler(Object Sender, TElASMessageVerifier Verifier)
        {
            DoVerifyIDs(Verifier);
        }

        protected internal void SignatureVerifyingHandler(Object Sender, TElASMessageVerifier Verifier)
        {
            DoVerifying(Verifier);
        }

        /// <summary>
        /// Fills every setting still left empty or automatic just before saving. Save calls it
        /// before the routine that writes output, so the headers never carry empty or automatic
        /// values.
        /// </summary>
        protected internal virtual void ValidateSettings(Stream Data)
        {
            if ((FCharset == null) || (FCharset.Length == 0))
                FCharset = DetectCharset();
            if ((FContentType == null) || (FContentType.Length == 0))
                FContentType = DetectContentType();
            // This depends on FEncryption.Enabled, so the encryption layer must be configured
            // before Save is called.
            if (FDataEncoding == TSBASDataTransferEncoding.dteAuto)
                FDataEncoding = DetectDataEncoding(Data);
            // A zero date means unset, so the message is stamped with the local time, which
            // AssembleHeader then converts to UTC.
            if (FDate.ToOADate() == 0)
                FDate = DateTime.Now;
            if (FHeaderEncoding == TSBASHeaderTransferEncoding.hteAuto)
                FHeaderEncoding = DetectHeaderEncoding();
            // A generated ID is quoted by QuoteMessageID before it is stored, so the Message-ID
            // field gets the quoted form.
            if ((FMessageID == null) || (FMessageID.Length == 0))
                FMessageID = ASUtils.QuoteMessageID(TElMessage.GenerateMessageID());
            // Each enabled layer checks its own settings against the data. The receipt request is
            // checked first, then the signature, then encryption.
            if (FReceiptRequest.Enabled)
                FReceiptRequest.ValidateSettings(Data);
            if (FSignature.Enabled)
                FSignature.ValidateSettings(Data);
            if (FEncryption.Enabled)
                FEncryption.ValidateSettings(Data);
        }

        /// <summary>
        /// Writes a message that is signed, compressed and encrypted. The order of the layers
        /// depends on the signature object: when it is an S/MIME signature with Compressed set, the
        /// data is signed first and then compressed; otherwise it is compressed first and then
        /// signed. Either way the result is encrypted into Dest after a header with scope 3 (1 plus
        /// 2).
        /// </summary>
        protected internal void SaveEncryptedCompressedSigned(Stream Data, Stream Dest)
        {
            Utils.CheckLicenseKey();
            if (!TElSet.op_In(TSBLicenseType.lrSBEDIDeveloper, Utils.GetLicense()))
                throw new ESecureBlackboxError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
            if ((Utils.GetVersion() != 0) || (Utils.GetUserName() != Utils.GetCompanyName()))
                System.Threading.Thread.Sleep(1500);
            // Sign-then-compress path: the whole signed multipart is built in Temp, compressed
            // into Temp2 and then encrypted into Dest.
            if (FSignature is TElASSMIMESignature && ((TElASSMIMESignature)FSignature).Compressed)
            {
                Stream Temp;
                bool Dispose;
                RequestTempStream(out Temp, out Dispose);
                try
                {
                    // 2060 is 2048 plus 8 plus 4. Bit 4 marks every header inside the encrypted
                    // layer and bit 2048 every header inside the compressed layer, matching the
                    // bits Load adds for those layers.
                    EncodeHeader(2060, Temp);
                    FSignature.WriteBoundary(Temp, false);
                    // The signed range starts after the opening boundary, so the boundary line
                    // itself is not covered by the signature.
                    Int64 SignedPos = Temp.Position;
                    DoStepStart(TSBASMessageProcessingStep.mpsEncoding, true);
                    // 2100 is 2048 plus 32 plus 16 plus 4: the content header of the signed part
                    // inside compression and encryption.
                    EncodeHeader(2100, Temp);
                    EncodeData(Data, Temp);
                    if (FCancelled)
                        return;
                    DoStepStart(TSBASMessageProcessingStep.mpsSigning, true);
                    // The signed size is what was written since SignedPos. For example, if
                    // SignedPos is 300 and the position after encoding is 5300, Sign gets 5000
                    // bytes starting at 300.
                    Int64 SignedSize = Temp.Position - SignedPos;
                    Temp.Position = SignedPos;
                    FSignature.Sign(Temp, SignedSize);
                    if (FCancelled)
                        return;
                    // Sign is followed by the separating boundary, the signature part header
                    // (2564, which is 2048 plus 512 plus 4) and the encoded signature.
                    FSignature.WriteBoundary(Temp, false);
                    EncodeHeader(2564, Temp);
                    FSignature.Encode(Temp);
                    if (FCancelled)
                        return;
                    // The closing boundary ends the multipart, after which Temp holds the complete
                    // inner layer.
                    FSignature.WriteBoundary(Temp, true);
                    DoStepStart(TSBASMessageProcessingStep.mpsCompressing, true);
                    Stream Temp2;
                    bool Dispose2;
                    RequestTempStream(out Temp2, out Dispose2);
                    try
                    {
                        // 1028 is 1024 plus 4: the header written before the compressed data
                        // inside the encrypted layer.
                        EncodeHeader(1028, Temp2);
                        Temp.Position = 0;
                        FCompression.Compress(Temp, Temp2);
                        if (FCancelled)
                            return;
                        // Temp is released as soon as it has been compressed, so only Temp2 stays
                        // alive during encryption. The release in finally then does nothing.
                        ReleaseTempStream(ref Temp, Dispose);
                        DoStepStart(TSBASMessageProcessingStep.mpsEncrypting, true);
                        // The outermost header, with scope 3, goes straight to Dest because the
                        // encrypted body follows it directly.
                        EncodeHeader(3, Dest);
                        Temp2.Position = 0;
                        FEncryption.Encrypt(Temp2, Dest);
                    }
                    finally
                    {
                        ReleaseTempStream(ref Temp2, Dispose2);
                    }
                }
                finally
                {
                    ReleaseTempStream(ref Temp, Dispose);
                }
            }
            else
            {
                // Compress-then-sign path: the encoded data is compressed inside the signed part,
                // and the signed multipart is then encrypted.
                DoStepStart(TSBASMessageProcessingStep.mpsEncoding, true);
                Stream Temp;
                bool Dispose;
                RequestTempStream(out Temp, out Dispose);
                try
                {
                    EncodeHeader(2100, Temp);
                    EncodeData(Data, Temp);
                    if (FCancelled)
                        return;
                    Stream Temp2;
                    bool Dispose2;
                    RequestTempStream(out Temp2, out Dispose2);
                    try
                    {
                        // 12 is 8 plus 4: the multipart header in front of the first boundary,
                        // inside the encrypted layer.
                        EncodeHeader(12, Temp2);
                        FSignature.WriteBoundary(Temp2, false);
                        Int64 SignedPos = Temp2.Position;
                        DoStepStart(TSBASMessageProcessingStep.mpsCompressing, true);
                        // 1044 is 1024 plus 16 plus 4: the signed part here is the compressed data
                        // itself.
                        EncodeHeader(1044, Temp2);
                        Temp.Position = 0;
                        FCompression.Compress(Temp, Temp2);
                        if (FCancelled)
                            return;
                        // Temp holds only the encoded data, which has now been compressed, so it
                        // is released before signing.
                        ReleaseTempStream(ref Temp, Dispose);
                        DoStepStart(TSBASMessageProcessingStep.mpsSigning, true);
                        // The signed size covers the compressed part header and body written since
                        // SignedPos.
                        Int64 SignedSize = Temp2.Position - SignedPos;
                        Temp2.Position = SignedPos;
                        FSignature.Sign(Temp2, SignedSize);
                        if (FCancelled)
                            return;
                        FSignature.WriteBoundary(Temp2, false);
                        // 516 is 512 plus 4: the signature part header inside the encrypted layer.
                        EncodeHeader(516, Temp2);
                        FSignature.Encode(Temp2);
                        if (FCancelled)
                            return;
                        FSignature.WriteBoundary(Temp2, true);
                        DoStepStart(TSBASMessageProcessingStep.mpsEncrypting, true);
                        // Temp2 now holds the whole signed multipart and is rewound so that the
                        // encryption reads it from the start.
                        EncodeHeader(3, Dest);
                        Temp2.Position = 0;
                        FEncryption.Encrypt(Temp2, Dest);
                    }
                    finally
                    {
                        ReleaseTempStream(ref Temp2, Dispose2);
                    }
                }
                finally
                {
                    ReleaseTempStream(ref Temp, Dispose);
                }
            }
        }

        /// <summary>
        /// Writes a message that is compressed and then encrypted, without a signature. Encoded
        /// data goes to Temp, compressed data to Temp2, and Temp2 is encrypted into Dest after a
        /// header with scope 3.
        /// </summary>
        protected internal void SaveEncryptedCompressedUnsigned(Stream Data, Stream Dest)
        {
            Utils.CheckLicenseKey();
            if (!TElSet.op_In(TSBLicenseType.lrSBEDIDeveloper, Utils.GetLicense()))
                throw new ESecureBlackboxError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
            if ((Utils.GetVersion() != 0) || (Utils.GetUserName() != Utils.GetCompanyName()))
                System.Threading.Thread.Sleep(1500);
            DoStepStart(TSBASMessageProcessingStep.mpsEncoding, true);
            Stream Temp;
            bool Dispose;
            RequestTempStream(out Temp, out Dispose);
            try
            {
                // 2084 is 2048 plus 32 plus 4: the content header inside both the compressed and
                // the encrypted layers.
                EncodeHeader(2084, Temp);
                EncodeData(Data, Temp);
                if (FCancelled)
                    return;
                DoStepStart(TSBASMessageProcessingStep.mpsCompressing, true);
                Stream Temp2;
                bool Dispose2;
                RequestTempStream(out Temp2, out Dispose2);
                try
                {
                    // The compression header (1028) goes first in Temp2, and the compressed bytes
                    // follow it.
                    EncodeHeader(1028, Temp2);
                    Temp.Position = 0;
                    FCompression.Compress(Temp, Temp2);
                    if (FCancelled)
                        return;
                    // The encoded data is no longer needed once compressed, so Temp is released
                    // before encryption starts.
                    ReleaseTempStream(ref Temp, Dispose);
                    DoStepStart(TSBASMessageProcessingStep.mpsEncrypting, true);
                    // Nothing is written to Dest until both inner layers are complete, so a cancel
                    // or failure before this point leaves Dest untouched.
                    EncodeHeader(3, Dest);
                    Temp2.Position = 0;
                    FEncryption.Encrypt(Temp2, Dest);
                }
                finally
                {
                    ReleaseTempStream(ref Temp2, Dispose2);
                }
            }
            finally
            {
                ReleaseTempStream(ref Temp, Dispose);
            }
        }

        /// <summary>
        /// Writes a signed, uncompressed message inside encryption. The outer header goes to Dest
        /// first, and the whole signed multipart is built in Temp and then encrypted into Dest.
        /// </summary>
        protected internal void SaveEncryptedUncompressedSigned(Stream Data, Stream Dest)
        {
            Utils.CheckLicenseKey();
            if (!TElSet.op_In(TSBLicenseType.lrSBEDIDeveloper, Utils.GetLicense()))
                throw new ESecureBlackboxError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
            if ((Utils.GetVersion() != 0) || (Utils.GetUserName() != Utils.GetCompanyName()))
                System.Threading.Thread.Sleep(1500);
            DoStepStart(TSBASMessageProcessingStep.mpsEncoding, true);
            // Unlike the other encrypted routines, the outer header is written before the inner
            // layer exists, so a cancel later on leaves only this header in Dest.
            EncodeHeader(3, Dest);
            Stream Temp = null;
            bool Dispose = false;
            RequestTempStream(out Temp, out Dispose);
            try
            {
                // 12 (8 plus 4) opens the multipart inside encryption, and SignedPos is taken
                // after its first boundary.
                EncodeHeader(12, Temp);
                FSignature.WriteBoundary(Temp, false);
                Int64 SignedPos = Temp.Position;
                // 52 is 32 plus 16 plus 4: the content header of the signed part inside
                // encryption.
                EncodeHeader(52, Temp);
                EncodeData(Data, Temp);
                if (FCancelled)
                    return;
                DoStepStart(TSBASMessageProcessingStep.mpsSigning, true);
                Int64 SignedSize = Temp.Position - SignedPos;
                Temp.Position = SignedPos;
                FSignature.Sign(Temp, SignedSize);
                if (FCancelled)
                    return;
                FSignature.WriteBoundary(Temp, false);
                // 516 (512 plus 4) heads the signature part, which Encode fills.
                EncodeHeader(516, Temp);
                FSignature.Encode(Temp);
                DoStepStart(TSBASMessageProcessingStep.mpsEncrypting, true);
                FSignature.WriteBoundary(Temp, true);
                // Temp is rewound so that the whole multipart, from its header to the closing
                // boundary, is encrypted.
                Temp.Position = 0;
                FEncryption.Encrypt(Temp, Dest);
                if (FCancelled)
                    return;
            }
            finally
            {
                ReleaseTempStream(ref Temp, Dispose);
            }
        }

        /// <summary>
        /// Writes encoded content inside encryption only. The content is encoded into Temp under a
        /// 36 header (32 plus 4), and Temp is encrypted into Dest after the scope 3 outer header.
        /// </summary>
        protected internal void SaveEncryptedUncompressedUnsigned(Stream Data, Stream Dest)
        {
            Utils.CheckLicenseKey();
			if (!TElSet.op_In(TSBLicenseType.lrSBEDIDeveloper, Utils.GetLicense()))
                throw new ESecureBlackboxError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
            if ((Utils.GetVersion() != 0) || (Utils.GetUserName() != Utils.GetCompanyName()))
                System.Threading.Thread.Sleep(1500);
            DoStepStart(TSBASMessageProcessingStep.mpsEncoding, true);
            Stream Temp;
            bool Dispose;
            RequestTempStream(out Temp, out Dispose);
            try
            {
                EncodeHeader(36, Temp);
                EncodeData(Data, Temp);
                if (FCancelled)
                    return;
                DoStepStart(TSBASMessageProcessingStep.mpsEncrypting, true);
                // The outer header is written only after encoding has finished without
                // cancellation, so a cancelled save writes nothing to Dest.
                EncodeHeader(3, Dest);
                Temp.Position = 0;
                FEncryption.Encrypt(Temp, Dest);
                if (FCancelled)
                    return;
            }
            finally
            {
                ReleaseTempStream(ref Temp, Dispose);
            }
        }

        /// <summary>
        /// Writes a signed and compressed message without encryption. With an S/MIME signature
        /// whose Compressed flag is set, the signed multipart is compressed as a whole; otherwise
        /// the compressed data becomes the signed part, written directly to Dest.
        /// </summary>
        protected internal void SaveUnencryptedCompressedSigned(Stream Data, Stream Dest)
        {
            Utils.CheckLicenseKey();
            if (!TElSet.op_In(TSBLicenseType.lrSBEDIDeveloper, Utils.GetLicense()))
                throw new ESecureBlackboxError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
            if ((Utils.GetVersion() != 0) || (Utils.GetUserName() != Utils.GetCompanyName()))
                System.Threading.Thread.Sleep(1500);
            // Sign-then-compress path: the signed multipart is built in Temp and compressed into
            // Dest.
            if (FSignature is TElASSMIMESignature && ((TElASSMIMESignature)FSignature).Compressed)
            {
                DoStepStart(TSBASMessageProcessingStep.mpsEncoding, true);
                Stream Temp;
                bool Dispose;
                RequestTempStream(out Temp, out Dispose);
                try
                {
                    // 2056 is 2048 plus 8: the multipart header inside the compressed layer,
                    // without bit 4 because nothing is encrypted.
                    EncodeHeader(2056, Temp);
                    FSignature.WriteBoundary(Temp, false);
                    Int64 SignedPos = Temp.Position;
                    // 2096 is 2048 plus 32 plus 16, the same mask Load uses when it finds a
                    // compressed layer inside a signed part.
                    EncodeHeader(2096, Temp);
                    EncodeData(Data, Temp);
                    if (FCancelled)
                        return;
                    DoStepStart(TSBASMessageProcessingStep.mpsSigning, true);
                    Int64 SignedSize = Temp.Position - SignedPos;
                    Temp.Position = SignedPos;
                    FSignature.Sign(Temp, SignedSize);
                    if (FCancelled)
                        return;
                    FSignature.WriteBoundary(Temp, false);
                    // 2560 is 2048 plus 512: the signature part header inside compression.
                    EncodeHeader(2560, Temp);
                    FSignature.Encode(Temp);
                    if (FCancelled)
                        return;
                    FSignature.WriteBoundary(Temp, true);
                    DoStepStart(TSBASMessageProcessingStep.mpsCompressing, true);
                    Temp.Position = 0;
                    // 1025 is 1024 plus 1: the compression header is also the outermost header, so
                    // it carries Date and Message-ID.
                    EncodeHeader(1025, Dest);
                    FCompression.Compress(Temp, Dest);
                }
                finally
                {
                    ReleaseTempStream(ref Temp, Dispose);
                }
            }
            else
            {
                DoStepStart(TSBASMessageProcessingStep.mpsEncoding, true);
                // Compress-then-sign path: 9 is 8 plus 1, so the multipart header is the outermost
                // header and goes straight to Dest.
                EncodeHeader(9, Dest);
                FSignature.WriteBoundary(Dest, false);
                // Signing later rewinds Dest to this position, so Dest must be seekable on this
                // path.
                Int64 SignedPos = Dest.Position;
                Stream Temp;
                bool Dispose;
                RequestTempStream(out Temp, out Dispose);
                try
                {
                    EncodeHeader(2096, Temp);
                    EncodeData(Data, Temp);
                    if (FCancelled)
                        return;
                    Temp.Position = 0;
                    DoStepStart(TSBASMessageProcessingStep.mpsCompressing, true);
                    // 1040 is 1024 plus 16: the compressed data is itself the signed part.
                    EncodeHeader(1040, Dest);
                    FCompression.Compress(Temp, Dest);
                    if (FCancelled)
                        return;
                }
                finally
                {
                    ReleaseTempStream(ref Temp, Dispose);
                }
                // The temp stream has already been released here, and signing reads back from Dest
                // what was just written.
                DoStepStart(TSBASMessageProcessingStep.mpsSigning, true);

                // The signed size covers the compressed part header and the compressed bytes
                // written to Dest since SignedPos.
                Int64 SignedSize = Dest.Position - SignedPos;
                Dest.Position = SignedPos;
                FSignature.Sign(Dest, SignedSize);
                if (FCancelled)
                    return;
                FSignature.WriteBoundary(Dest, false);
                // 512 alone heads the signature part, with no layer bits, because this multipart
                // is the outermost level.
                EncodeHeader(512, Dest);
                FSignature.Encode(Dest);
                FSignature.WriteBoundary(Dest, true);
            }
        }

        /// <summary>
        /// Writes compressed content without a signature or encryption: the content is encoded into
        /// Temp and compressed into Dest after an outermost compression header (1025).
        /// </summary>
        protected internal void SaveUnencryptedCompressedUnsigned(Stream Data, Stream Dest)
        {
            Utils.CheckLicenseKey();
            if (!TElSet.op_In(TSBLicenseType.lrSBEDIDeveloper, Utils.GetLicense()))
                throw new ESecureBlackboxError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
            if ((Utils.GetVersion() != 0) || (Utils.GetUserName() != Utils.GetCompanyName()))
                System.Threading.Thread.Sleep(1500);
            DoStepStart(TSBASMessageProcessingStep.mpsEncoding, true);
            Stream Temp;
            bool Dispose;
            RequestTempStream(out Temp, out Dispose);
            try
            {
                // 2080 is 2048 plus 32: the content header inside the compressed layer.
                EncodeHeader(2080, Temp);
                EncodeData(Data, Temp);
                if (FCancelled)
                    return;
                DoStepStart(TSBASMessageProcessingStep.mpsCompressing, true);
                // The outer header is written only after encoding has finished without
                // cancellation, and Temp is rewound so that the compression reads it from the
                // start.
                EncodeHeader(1025, Dest);
                Temp.Position = 0;
                FCompression.Compress(Temp, Dest);
            }
            finally
            {
                ReleaseTempStream(ref Temp, Dispose);
            }
        }

        /// <summary>
        /// Writes a signed multipart directly to Dest with no temp stream. Dest must be seekable,
        /// because signing rewinds it to the start of the signed part.
        /// </summary>
        protected internal void SaveUnencryptedUncompressedSigned(Stream Data, Stream Dest)
        {
            Utils.CheckLicenseKey();
			if (!TElSet.op_In(TSBLicenseType.lrSBEDIDeveloper, Utils.GetLicense()))
                throw new ESecureBlackboxError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
            if ((Utils.GetVersion() != 0) || (Utils.GetUserName() != Utils.GetCompanyName()))
                System.Threading.Thread.Sleep(1500);
            DoStepStart(TSBASMessageProcessingStep.mpsEncoding, true);
            // 9 is 8 plus 1: the multipart header is the outermost one and carries the message
            // fields.
            EncodeHeader(9, Dest);
            FSignature.WriteBoundary(Dest, false);
            // Everything from here to the end of the encoded content is the signed range.
            Int64 SignedPos = Dest.Position;
            // 48 is 32 plus 16: the content header of the signed part, which Load reads with a
            // scope of 16 that then gains 32.
            EncodeHeader(48, Dest);
            EncodeData(Data, Dest);
            if (FCancelled)
                return;
            DoStepStart(TSBASMessageProcessingStep.mpsSigning, true);
            Int64 SignedSize = Dest.Position - SignedPos;
            // Sign starts at the first byte of the signed part's header and covers SignedSize
            // bytes.
            Dest.Position = SignedPos;
            FSignature.Sign(Dest, SignedSize);
            if (FCancelled)
                return;
            FSignature.WriteBoundary(Dest, false);
            // 512 heads the signature part, which Load reads back with Scopes set to 512.
            EncodeHeader(512, Dest);
            FSignature.Encode(Dest);
            FSignature.WriteBoundary(Dest, true);
        }

        /// <summary>
        /// The simplest layout: one header with scope 33 (32 plus 1) holding both the message
        /// fields and the content fields, followed by the encoded data.
        /// </summary>
        protected internal void SaveUnencryptedUncompressedUnsigned(Stream Data, Stream Dest)
        {
            Utils.CheckLicenseKey();
            if (!TElSet.op_In(TSBLicenseType.lrSBEDIDeveloper, Utils.GetLicense()))
                throw new ESecureBlackboxError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
            if ((Utils.GetVersion() != 0) || (Utils.GetUserName() != Utils.GetCompanyName()))
                System.Threading.Thread.Sleep(1500);
            DoStepStart(TSBASMessageProcessingStep.mpsEncoding, true);
            EncodeHeader(33, Dest);
            EncodeData(Data, Dest);
        }

        /// <summary>
        /// Creates the four layer objects through the factory methods and wires their events into
        /// this message, then sets the defaults. Unset dates and an empty charset, content type and
        /// message ID are filled later by ValidateSettings.
        /// </summary>
        public TElASMessage()
        {
            FCompression = CreateCompression();
            // Every layer reports errors through ProcessError and progress through
            // InternalProgressHandler. A cancel in any layer therefore sets FCancelled, which the
            // save and load routines check.
            FCompression.FOnError = CompressionErrorHandler;
            FCompression.FOnProgress = InternalProgressHandler;
            FEncryption = CreateEncryption();
            FEncryption.FOnDecrypt = EncryptionDecryptHandler;
            FEncryption.FOnDecryptIDs = EncryptionDecryptIDsHandler;
            FEncryption.FOnDecrypting = EncryptionDecryptingHandler;
            FEncryption.FOnError = EncryptionErrorHandler;
            FEncryption.FOnProgress = InternalProgressHandler;
            FReceiptRequest = CreateReceiptRequest();
            FReceiptRequest.FOnError = ReceiptRequestErrorHandler;
            FSignature = CreateSignature();
            FSignature.FOnError = SignatureErrorHandler;
            FSignature.FOnProgress = InternalProgressHandler;
            FSignature.FOnSign = SignatureSignHandler;
            FSignature.FOnSigning = SignatureSigningHandler;
            FSignature.FOnVerify = SignatureVerifyHandler;
            FSignature.FOnVerifyIDs = SignatureVerifyIDsHandler;
            FSignature.FOnVerifying = SignatureVerifyingHandler;
            // An empty charset and the auto encodings mean "decide at save time"; ValidateSettings
            // resolves them.
            FCharset = "";
            FCharsetMode = TSBASCharsetMode.cmMessageDefined;
            Utils.SetLength(ref FContentDigest, 0);
            FContentDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA1;
            FContentType = "";
            FDataEncoding = TSBASDataTransferEncoding.dteAuto;
            FDate = new DateTime(0);
            FDisposed = false;
            FErrors = new TElASMessageErrorList();
            FFileCreated = new DateTime(0);
            FFileModified = new DateTime(0);
            FFileName = "";
            FHeaderEncoding = TSBASHeaderTransferEncoding.hteAuto;
            FIgnoreFileWarnings = false;
            FMessageID = "";
            FSubject = "";
        }

        /// <summary>
        /// Copies the message settings and file metadata from Source, and delegates the encryption,
        /// receipt request and signature settings to their own Assign methods, so each layer copies
        /// its own state.
        /// </summary>
        public virtual void Assign(TElASMessage Source)
        {
            FCharset = Source.FCharset;
            FCharsetMode = Source.FCharsetMode;
            // The digest is cloned, so the two messages do not share one byte array.
            FContentDigest = Utils.CloneArray(Source.FContentDigest);
            FContentDigestAlgorithm = Source.FContentDigestAlgorithm;
            FContentType = Source.FContentType;
            FDataEncoding = Source.FDataEncoding;
            FDate = Source.FDate;
            FEncryption.Assign(Source.FEncryption);
            FFileCreated	= Source.FFileCreated;
            FFileModified	= Source.FFileModified;
            FFileName = Source.FFileName;
            FHeaderEncoding = Source.FHeaderEncoding;
            FMessageID = Source.FMessageID;
            FReceiptRequest.Assign(Source.FReceiptRequest);
            FSignature.Assign(Source.FSignature);
            FSubject = Source.FSubject;
        }

        /// <summary>
        /// Resets the per-message results and metadata that Load fills, and clears the layers and
        /// the error list. Load calls it first, so each load starts with an empty error list.
        /// Charset, encodings and event handlers are kept.
        /// </summary>
        public virtual void Clear()
        {
            Utils.SetLength(ref FContentDigest, 0);
            FContentDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA1;
            // The content type is reset to the generic binary type rather than emptied.
            FContentType = "application/octet-stream";
            FDate = new DateTime(0);
            FErrors.Clear();
            FFileCreated = new DateTime(0);
            FFileModified = new DateTime(0);
            FFileName = "";
            FMessageID = "";
            FCompression.Clear();
            FEncryption.Clear();
            FSignature.Clear();
        }

        /// <summary>
        /// Throws 9996 for a missing file. The file times are read as UTC times.
        /// </summary>
        public virtual void GetFileOptions(String FilePath)
        {
            if (!File.Exists(FilePath))
                throw new EElASMessageError(String.Format("The file '{0}' does not exist", FilePath), 9996, 0);
            FFileName = Path.GetFileName(FilePath);
            FFileCreated = File.GetCreationTimeUtc(FilePath);
            FFileModified = File.GetLastWriteTimeUtc(FilePath);
            // The content type is re-detected from the new file name, replacing any value set
            // earlier.
            FContentType = DetectContentType();
        }

        /// <summary>
        /// Stamps the stored file times onto an existing file. A zero time means unset and is
        /// skipped, so only times actually known are applied.
        /// </summary>
        public virtual void SetFileOptions(String FilePath)
        {
            if (!File.Exists(FilePath))
                throw new EElASMessageError(String.Format("The file '{0}' does not exist", FilePath), 9996, 0);
            if (FFileCreated.ToOADate() != 0)
                File.SetCreationTimeUtc(FilePath, FFileCreated);
            if (FFileModified.ToOADate() != 0)
                File.SetLastWriteTimeUtc(FilePath, FFileModified);
        }

        /// <summary>
        /// File wrapper around Load(Stream, Stream). An empty DataFile reads only the outer header.
        /// Otherwise the payload is written to DataFile, which is created or truncated, and the
        /// loaded file times are applied to it afterward.
        /// </summary>
        public bool Load(String FileName, String DataFile)
        {
            FileStream Source, Data;
            bool result = false;
            try
            {
                // Any failure to open the message file is reported as code 9985, without the
                // underlying exception.
                Source = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception e)
            {
                throw new EElASMessageError(String.Format("Cannot open input file: {0}", FileName), 9985, 0);
            }
            try
            {
                // With no data file, Load stops after the outer header and reports whether it
                // produced any errors.
                if ((DataFile == null) || (DataFile.Length == 0))
                    Data = null;
                else
                    try
                    {
                        // The output file is opened for reading and writing and shared for reading
                        // while Load writes the decoded data.
                        Data = new FileStream(DataFile, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                    }
                    catch (Exception e)
                    {
                        throw new EElASMessageError(String.Format("Cannot open output file: {0}", DataFile), 9986, 0);
                    }
                try
                {
                    result = Load(Source, Data);
                }
                finally
                {
                    // The data stream is freed even when Load throws, so the output file is not
                    // left open.
                    FreeAndNil(ref Data);
                }
                // The times are set only after the data stream has been freed, so no later write
                // through that stream can change the stamped modification time.
                if ((DataFile != null) && (DataFile.Length > 0))
                    SetFileOptions(DataFile);
            }
            finally
            {
                FreeAndNil(ref Source);
            }
            return result;
        }

        /// <summary>
        /// Parses a message from Source layer by layer: outer header, then decryption,
        /// decompression and the signed multipart, each as present. Each decrypt or decompress step
        /// replaces Source with a temp stream, and the payload is decoded into Data. It returns
        /// true only when no error at all was recorded. When Data is null, only the outer header is
        /// examined.
        /// </summary>
        public bool Load(Stream Source, Stream Data)
        {
            Utils.CheckLicenseKey();
            if (!TElSet.op_In(TSBLicenseType.lrSBEDIDeveloper, Utils.GetLicense()))
                throw new ESecureBlackboxError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
            if ((Utils.GetVersion() != 0) || (Utils.GetUserName() != Utils.GetCompanyName()))
                System.Threading.Thread.Sleep(1500);
            TElMessageHeader Header;
            TElMessagePart Part;
            TElMultiPartList Parts;
            bool result = false;

            Stream Stream = null;
            Stream Stream2 = null;
            bool DisposeTemp = false;
            bool DisposeTemp2 = false;

            // Clearing first empties FErrors, so the result reflects only this message.
            Clear();
            Header = DecodeHeader(Source);
            try
            {
                // Scope 1 marks the outermost header. DisassembleHeader also checks which layer
                // comes first.
                UInt16 Scopes = 1;
                DisassembleHeader(Header, ref Scopes);
                DoHeaderParsed(Header, Scopes);
                // Header-only check: the layers are detected but nothing is decrypted or decoded.
                if (Data == null)
                {
                    result = FErrors.Count == 0;
                    return result;
                }
                // Decrypts the body into a temp stream, which then stands in for Source while the
                // inner layers are parsed.
                if (FEncryption.Enabled)
                {
                    DoStepStart(TSBASMessageProcessingStep.mpsDecrypting, true);
                    RequestTempStream(out Stream, out DisposeTemp);
                    Part = new TElMessagePart();
                    try
                    {
                        int res = Part.Parse(Header, Source, Utils.EmptyBuffer, Utils.BytesOfString(FCharset),
                          Utils.EmptyBuffer, 17, FCharsetMode == TSBASCharsetMode.cmUserDefined, false, false);
                        // If the part took over the header object, the local reference is cleared
                        // so the header is not freed twice.
                        if (Part.Header == Header)
                            Header = null;
                        if (res != 0)
                            if (res == 1)
                                ProcessError(TSBASDispositionModifier.dmWarning, 10033, "Invalid charset in message", false);
                            else
                                ProcessError(TSBASDispositionModifier.dmError, 10034, "Invalid message format", true);
                        // StreamPosBegin is where the part body starts, and BodyLen bytes from
                        // there are given to Decrypt.
                        Source.Position = (Int64)Part.StreamPosBegin;
                        FEncryption.Decrypt(Source, Part.BodyLen, Stream);
                    }
                    finally
                    {
                        FreeAndNil(ref Part);
                    }
                    Stream.Position = 0;
                    // From here on, Source refers to the decrypted temp stream. The caller's
                    // stream is no longer read.
                    Source = Stream;
                    FreeAndNil(ref Header);
                    // The content digest covers the whole decrypted layer, including its inner
                    // header, and is computed before that header is parsed.
                    CalcContentDigest(TSBASSignatureDigestAlgorithm.sdaSHA1, Source, -1);
                    Header = DecodeHeader(Source);
                    // Scope 4 marks a header found inside encryption. DisassembleHeader then
                    // checks for compression, then for a signature.
                    Scopes = 4;
                    DisassembleHeader(Header, ref Scopes);
                    DoHeaderParsed(Header, Scopes);
                }
                // Decompresses the current body (decrypted or original) into a second temp stream,
                // which becomes Source.
                if (FCompression.Enabled)
                {
                    DoStepStart(TSBASMessageProcessingStep.mpsDecompressing, true);
                    RequestTempStream(out Stream2, out DisposeTemp2);
                    Part = new TElMessagePart();
                    try
                    {
                        int res = Part.Parse(Header, Source, Utils.EmptyBuffer, Utils.BytesOfString(FCharset),
                          Utils.EmptyBuffer, 17, FCharsetMode == TSBASCharsetMode.cmUserDefined, false, false);
                        if (Part.Header == Header)
                            Header = null;
                        if (res != 0)
                            if (res == 1)
                                ProcessError(TSBASDispositionModifier.dmWarning, 10033, "Invalid charset in message", false);
                            else
                                ProcessError(TSBASDispositionModifier.dmError, 10034, "Invalid message format", true);
                        Source.Position = (Int64)Part.StreamPosBegin;
                        FCompression.Decompress(Source, Part.BodyLen, Stream2);
                    }
                    finally
                    {
                        FreeAndNil(ref Part);
                    }
                    Stream2.Position = 0;
                    Source = Stream2;
                    // The decrypted stream is no longer needed once Stream2 holds the decompressed
                    // data, so it is released. The release in finally then does nothing.
                    ReleaseTempStream(ref Stream, DisposeTemp);
                    Stream2.Position = 0;
                    FreeAndNil(ref Header);
                    // The digest is recomputed over the decompressed layer, replacing any digest
                    // taken after decryption.
                    CalcContentDigest(TSBASSignatureDigestAlgorithm.sdaSHA1, Source, -1);
                    Header = DecodeHeader(Source);
                    // 2048 marks a header inside compression, plus 4 when it was also inside
                    // encryption.
                    Scopes = 2048;
                    if (FEncryption.Enabled)
                        ASUtils.Include(ref Scopes, 4);
                    DisassembleHeader(Header, ref Scopes);
                    DoHeaderParsed(Header, Scopes);
                }
                // A signed layer must be a two-part multipart: the signed content first and the
                // signature second.
                if (FSignature.Enabled)
                {
                    DoStepStart(TSBASMessageProcessingStep.mpsDecodingData, true);
                    Parts = new TElMultiPartList();
                    try
                    {
                        int res = Parts.Parse(Header, Source, Utils.EmptyBuffer, Utils.BytesOfString(FCharset),
                          Utils.EmptyBuffer, 17, FCharsetMode == TSBASCharsetMode.cmUserDefined, false, false);
                        if (Parts.Header == Header)
                            Header = null;
                        if (res != 0)
                            if (res == 1)
                                ProcessError(TSBASDispositionModifier.dmWarning, 10033, "Invalid charset in message", false);
                            else
                                ProcessError(TSBASDispositionModifier.dmError, 10034, "Invalid message format", true);
                        // Any other number of parts is critical (10034) and throws, so GetPart(0)
                        // and GetPart(1) below always exist.
                        if (Parts.PartsCount != 2)
                            ProcessError(TSBASDispositionModifier.dmError, 10034, "Invalid message format", true);
                        Part = Parts.GetPart(0);
                        // The signed range starts at the part's header and covers header and body,
                        // matching the range the save routines pass to Sign.
                        FSignature.FSignedDataStart = Part.Header.StreamPosBegin;
                        FSignature.FSignedDataSize = Part.Header.BodyLen + Part.BodyLen;
                        Source.Position = FSignature.FSignedDataStart;
                        // The digest uses the signature's own digest algorithm, so the signature
                        // object must be a TElASSMIMESignature here.
                        CalcContentDigest(((TElASSMIMESignature)FSignature).DigestAlgorithm, Source, FSignature.FSignedDataSize);
                        // 16 marks the signed part's header, with 4 and 2048 added for enclosing
                        // encryption and compression layers.
                        Scopes = 16;
                        if (FEncryption.Enabled)
                            ASUtils.Include(ref Scopes, 4);
                        if (FCompression.Enabled)
                            ASUtils.Include(ref Scopes, 2048);
                        DisassembleHeader(Part.Header, ref Scopes);
                        DoHeaderParsed(Part.Header, Scopes);
                        // Bit 1024 can only have been added by the layer objects during
                        // DisassembleHeader. When it is present, the signed part holds compressed
                        // data, which is decompressed before its content header is read.
                        if ((1024 & Scopes) > 0)
                        {
                            RequestTempStream(out Stream2, out DisposeTemp2);
                            try
                            {
                                Source.Position = (Int64)Part.StreamPosBegin;
                                FCompression.Decompress(Source, Part.BodyLen, Stream2);
                                Stream2.Position = 0;
                                Header = DecodeHeader(Stream2);
                                // 2096 is 2048 plus 32 plus 16: the content header inside
                                // compression within the signed part, the mask
                                // SaveUnencryptedCompressedSigned writes.
                                Scopes = 2096;
                                if (FEncryption.Enabled)
                                    ASUtils.Include(ref Scopes, 4);
                                DisassembleHeader(Header, ref Scopes);
                                DoHeaderParsed(Header, Scopes);
                                Part = new TElMessagePart();
                                try
                                {
                                    res = Part.Parse(Header, Stream2, Utils.EmptyBuffer, Utils.BytesOfString(FCharset),
                                      Utils.EmptyBuffer, 17, FCharsetMode == TSBASCharsetMode.cmUserDefined, false, false);
                                    if (Part.Header == Header)
                                        Header = null;
                                    if (res != 0)
                                        if (res == 1)
                                            ProcessError(TSBASDispositionModifier.dmWarning, 10033, "Invalid charset in message", false);
                                        else
                                            ProcessError(TSBASDispositionModifier.dmError, 10034, "Invalid message format", true);
                                    // Only the body of the inner part is decoded into Data. Its
                                    // header was already processed above.
                                    DecodeData(Stream2, Part.StreamPosBegin, Part.BodyLen, Data);
                                    result = FErrors.Count == 0;
                                }
                                finally
                                {
                                    FreeAndNil(ref Part);
                                }
                            }
                            finally
                            {
                                ReleaseTempStream(ref Stream2, DisposeTemp2);
                            }
                        }
                        else
                            DecodeData(Source, Part.StreamPosBegin, Part.BodyLen, Data);
                        // A cancel during decoding skips signature decoding and verification, and
                        // returns the result value known so far.
                        if (FCancelled)
                            return result;
                        DoStepStart(TSBASMessageProcessingStep.mpsDecodingSignature, true);
                        Part = Parts.GetPart(1);
                        // 512 marks the signature part's header, with the same layer bits added as
                        // for the signed part.
                        Scopes = 512;
                        if (FEncryption.Enabled)
                            ASUtils.Include(ref Scopes, 4);
                        if (FCompression.Enabled)
                            ASUtils.Include(ref Scopes, 2048);
                        DisassembleHeader(Part.Header, ref Scopes);
                        DoHeaderParsed(Part.Header, Scopes);
                        // The signature bytes are read from the second part's body. Verify then
                        // checks them against Source, where FSignedDataStart and FSignedDataSize
                        // mark the signed range.
                        FSignature.Decode(Source, Part.StreamPosBegin, Part.BodyLen);
                        if (FCancelled)
                            return result;
                        DoStepStart(TSBASMessageProcessingStep.mpsVerifying, true);
                        FSignature.Verify(Source);
                        // Any recorded error, including warnings that were ignored during
                        // verification, makes the result false.
                        result = FErrors.Count == 0;
                    }
                    finally
                    {
                        FreeAndNil(ref Parts);
                    }
                }
                else
                { // i.e. not Signature.Enabled
                    DoStepStart(TSBASMessageProcessingStep.mpsDecodingData, true);
                    // Without encryption or compression no digest has been taken yet, so it is
                    // computed here over the whole message.
                    if ((!FEncryption.Enabled) && (!FCompression.Enabled))
                        CalcContentDigest(TSBASSignatureDigestAlgorithm.sdaSHA1, Source, -1);
                    Part = new TElMessagePart();
                    try
                    {
                        int res = Part.Parse(Header, Source, Utils.EmptyBuffer, Utils.BytesOfString(FCharset),
                          Utils.EmptyBuffer, 17, FCharsetMode == TSBASCharsetMode.cmUserDefined, false, false);
                        if (Part.Header == Header)
                            Header = null;
                        if (res != 0)
                            if (res == 1)
                                ProcessError(TSBASDispositionModifier.dmWarning, 10033, "Invalid charset in message", false);
                            else
                                ProcessError(TSBASDispositionModifier.dmError, 10034, "Invalid message format", true);
                        // DecodeData reads BodyLen bytes from the body start and writes the
                        // decoded payload to Data.
                        DecodeData(Source, Part.StreamPosBegin, Part.BodyLen, Data);
                        result = FErrors.Count == 0;
                    }
                    finally
                    {
                        FreeAndNil(ref Part);
                    }
                }
            }
            finally
            {
                // This cleanup runs for the early returns too, freeing the last header and any
                // temp stream still held.
                FreeAndNil(ref Header);
                ReleaseTempStream(ref Stream, DisposeTemp);
                ReleaseTempStream(ref Stream2, DisposeTemp2);
            }
            return result;
        }

        /// <summary>
        /// File wrapper around Save(Stream, Stream). Unless a file name is already set, the data
        /// file's name, times and content type are taken with GetFileOptions, and the output file
        /// is created or truncated.
        /// </summary>
        public virtual void Save(String DataFile, String FileName)
        {
            FileStream Data, File;
            try
            {
                Data = new FileStream(DataFile, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception e)
            {
                throw new EElASMessageError(String.Format("Cannot open input file: {0}", DataFile), 9985, 0);
            }
            try
            {
                // An empty output name leaves File null, and Save(Stream, Stream) then throws
                // 9995.
                if ((FileName == null) || (FileName.Length == 0))
                    File = null;
                else
                {
                    // Failures while reading the file options are swallowed, so a save can proceed
                    // without file metadata.
                    if ((FFileName == null) || (FFileName.Length == 0))
                        try
                        {
                            GetFileOptions(DataFile);
                        }
                        catch
                        {
                        }
                    try
                    {
                        // The output is opened for reading and writing, which lets the signed save
                        // routines that rewind Dest read back what they wrote.
                        File = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                    }
                    catch (Exception e)
                    {
                        throw new EElASMessageError(String.Format("Cannot open output file: {0}", FileName), 9986, 0);
                    }
                }
                try
                {
                    Save(Data, File);
                }
                finally
                {
                    FreeAndNil(ref File);
                }
            }
            finally
            {
                FreeAndNil(ref Data);
            }
        }

        /// <summary>
        /// Resolves automatic settings with ValidateSettings and then chooses one of eight save
        /// routines from the Enabled flags of signature, encryption and compression.
        /// </summary>
        public virtual void Save(Stream Data, Stream Dest)
        {
            Utils.CheckLicenseKey();
            if (!TElSet.op_In(TSBLicenseType.lrSBEDIDeveloper, Utils.GetLicense()))
                throw new ESecureBlackboxError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
            if ((Utils.GetVersion() != 0) || (Utils.GetUserName() != Utils.GetCompanyName()))
                System.Threading.Thread.Sleep(1500);
            // FCancelled is reset here only, so a cancel from an earlier run does not stop this
            // one.
            FCancelled = false;
            // A missing destination fails before any settings are changed.
            if (Dest == null)
                throw new EElASMessageError("There is no output stream specified", 9995, 0);
            // ValidateSettings runs before the routine is chosen, because the data encoding it
            // picks depends on whether encryption is enabled.
            ValidateSettings(Data);
            // The branches test signature first, then encryption, then compression. For example,
            // signature off, encryption on and compression off selects
            // SaveEncryptedUncompressedUnsigned.
            if (FSignature.Enabled)
                if (FEncryption.Enabled)
                    if (FCompression.Enabled)
                        SaveEncryptedCompressedSigned(Data, Dest);
                    else
                        SaveEncryptedUncompressedSigned(Data, Dest);
                else
                    if (FCompression.Enabled)
                        SaveUnencryptedCompressedSigned(Data, Dest);
                    else
                        SaveUnencryptedUncompressedSigned(Data, Dest);
            else
                if (FEncryption.Enabled)
                    if (FCompression.Enabled)
                        SaveEncryptedCompressedUnsigned(Data, Dest);
                    else
                        SaveEncryptedUncompressedUnsigned(Data, Dest);
                else
                    if (FCompression.Enabled)
                        SaveUnencryptedCompressedUnsigned(Data, Dest);
                    else
                        SaveUnencryptedUncompressedUnsigned(Data, Dest);
        }

        

        /// <summary>
        /// Singleton type descriptor for the class, reached through GetMetaClass.
        /// </summary>
        public class MetaClass : MarshalByRefObject
        {
            internal static readonly MetaClass instance = new MetaClass();

            public static MetaClass Instance {get { return instance; } }
            protected internal MetaClass() {}
            public virtual Type ActualType {get { return typeof(TElASMessage); }}
            /// <summary>
            /// The class is abstract, so creating an instance through the base descriptor always
            /// throws.
            /// </summary>
            public virtual object @new()
            {
                throw new Exception("Abstract Class");
            }
        }

        /// <summary>
        /// Returns the shared base descriptor. Subclasses can override it to return their own.
        /// </summary>
        public virtual MetaClass GetMetaClass() { return MetaClass.Instance; }


        /// <summary>
        /// Each event combines handlers into the backing field, so several subscribers are invoked
        /// in the order they were added.
        /// </summary>
        protected internal virtual event TSBASMessageDecryptEvent OnDecrypt { add { FOnDecrypt = (TSBASMessageDecryptEvent)Delegate.Combine(FOnDecrypt, value); } remove { FOnDecrypt = (TSBASMessageDecryptEvent)Delegate.Remove(FOnDecrypt, value); } }
        protected internal virtual event TSBASMessageDecryptEvent OnDecryptIDs { add { FOnDecryptIDs = (TSBASMessageDecryptEvent)Delegate.Combine(FOnDecryptIDs, value); } remove { FOnDecryptIDs = (TSBASMessageDecryptEvent)Delegate.Remove(FOnDecryptIDs, value); } }
        protected internal virtual event TSBASMessageDecryptEvent OnDecrypting { add { FOnDecrypting = (TSBASMessageDecryptEvent)Delegate.Combine(FOnDecrypting, value); } remove { FOnDecrypting = (TSBASMessageDecryptEvent)Delegate.Remove(FOnDecrypting, value); } }
        /// <summary>
        /// Handlers receive Modifier, ReportTag and Ignore by ref. Their changes decide what
        /// ProcessError records and whether it throws.
        /// </summary>
        protected internal virtual event TSBASMessageErrorEvent OnError { add { FOnError = (TSBASMessageErrorEvent)Delegate.Combine(FOnError, value); } remove { FOnError = (TSBASMessageErrorEvent)Delegate.Remove(FOnError, value); } }
        protected internal virtual event TSBASHeaderEvent OnHeaderAssembled { add { FOnHeaderAssembled = (TSBASHeaderEvent)Delegate.Combine(FOnHeaderAssembled, value); } remove { FOnHeaderAssembled = (TSBASHeaderEvent)Delegate.Remove(FOnHeaderAssembled, value); } }
        protected internal virtual event TSBASHeaderEvent OnHeaderParsed { add { FOnHeaderParsed = (TSBASHeaderEvent)Delegate.Combine(FOnHeaderParsed, value); } remove { FOnHeaderParsed = (TSBASHeaderEvent)Delegate.Remove(FOnHeaderParsed, value); } }
        protected internal virtual event TSBProgressEvent OnProgress { add { FOnProgress = (TSBProgressEvent)Delegate.Combine(FOnProgress, value); } remove { FOnProgress = (TSBProgressEvent)Delegate.Remove(FOnProgress, value); } }
        protected internal virtual event TSBASMessageSignEvent OnSign { add { FOnSign = (TSBASMessageSignEvent)Delegate.Combine(FOnSign, value); } remove { FOnSign = (TSBASMessageSignEvent)Delegate.Remove(FOnSign, value); } }
        protected internal virtual event TSBASMessageSignEvent OnSigning { add { FOnSigning = (TSBASMessageSignEvent)Delegate.Combine(FOnSigning, value); } remove { FOnSigning = (TSBASMessageSignEvent)Delegate.Remove(FOnSigning, value); } }
        protected internal virtual event TSBASProcessingStepStart OnStepStart { add { FOnStepStart = (TSBASProcessingStepStart)Delegate.Combine(FOnStepStart, value); } remove { FOnStepStart = (TSBASProcessingStepStart)Delegate.Remove(FOnStepStart, value); } }
        protected internal virtual event TSBASStreamReleaseEvent OnTempRelease { add { FOnTempRelease = (TSBASStreamReleaseEvent)Delegate.Combine(FOnTempRelease, value); } remove { FOnTempRelease = (TSBASStreamReleaseEvent)Delegate.Remove(FOnTempRelease, value); } }
        /// <summary>
        /// A handler must set both out values. If it returns a null stream, RequestTempStream
        /// creates an in-memory stream of its own.
        /// </summary>
        protected internal virtual event TSBASStreamRequestEvent OnTempRequest { add { FOnTempRequest = (TSBASStreamRequestEvent)Delegate.Combine(FOnTempRequest, value); } remove { FOnTempRequest = (TSBASStreamRequestEvent)Delegate.Remove(FOnTempRequest, value); } }
        protected internal virtual event TSBASMessageVerifyEvent OnVerify { add { FOnVerify = (TSBASMessageVerifyEvent)Delegate.Combine(FOnVerify, value); } remove { FOnVerify = (TSBASMessageVerifyEvent)Delegate.Remove(FOnVerify, value); } }
        protected internal virtual event TSBASMessageVerifyEvent OnVerifyIDs { add { FOnVerifyIDs = (TSBASMessageVerifyEvent)Delegate.Combine(FOnVerifyIDs, value); } remove { FOnVerifyIDs = (TSBASMessageVerifyEvent)Delegate.Remove(FOnVerifyIDs, value); } }
        protected internal virtual event TSBASMessageVerifyEvent OnVerifying { add { FOnVerifying = (TSBASMessageVerifyEvent)Delegate.Combine(FOnVerifying, value); } remove { FOnVerifying = (TSBASMessageVerifyEvent)Delegate.Remove(FOnVerifying, value); } }
        /// <summary>
        /// True when the latest progress callback asked to stop. It is reset only at the start of
        /// Save.
        /// </summary>
        protected internal virtual bool Cancelled { get { return FCancelled; } }
        /// <summary>
        /// Holds the digest computed during the last Load, or is empty if none was computed.
        /// </summary>
        protected internal virtual Byte[] ContentDigest { get { return FContentDigest; } }
        protected internal virtual TSBASSignatureDigestAlgorithm ContentDigestAlgorithm { get { return FContentDigestAlgorithm; } }
        protected internal virtual String Charset { set { SetCharset(value); } get { return FCharset; } }
        protected internal virtual String ContentType { set { FContentType= value; } get { return FContentType;} }
        /// <summary>
        /// Setting dteAuto asks ValidateSettings to choose binary or base64 from the encryption
        /// setting at save time.
        /// </summary>
        protected internal virtual TSBASDataTransferEncoding DataEncoding { set { SetDataEncoding(value); } get { return FDataEncoding; } }
        /// <summary>
        /// A value with ToOADate equal to zero means unset, and Save then fills in the current
        /// local time.
        /// </summary>
        protected internal virtual DateTime Date { set { FDate = value; } get { return FDate; } }
        protected internal virtual TElASMessageErrorList Errors { get { return FErrors; } }
        // <summary>
        // Specifies a file name (optional).
        // </summary>
        [Description("Specifies a file name (optional).")]
        protected internal virtual String FileName { set { FFileName = value; } get { return FFileName; } }
        protected internal virtual TSBASHeaderTransferEncoding HeaderEncoding { set { SetHeaderEncoding(value); } get { return FHeaderEncoding; } }
        /// <summary>
        /// An empty value makes Save generate and quote a new ID. Load replaces it with the
        /// Message-ID field, or with an empty string when that field is missing.
        /// </summary>
        protected internal virtual String MessageID { set { FMessageID = value; } get { return FMessageID; } }
        protected internal virtual String Subject { set { FSubject = value; } get { return FSubject; } }
        // <summary>
        // Specifies if the message charset should be ignored when loading a message.
        // </summary>
        [DefaultValue(TSBASCharsetMode.cmMessageDefined)]
        [Description("Specifies if the message charset should be ignored when loading a message.")]
        protected internal virtual TSBASCharsetMode CharsetMode { set { SetCharsetMode(value); } get { return FCharsetMode; } }
        // <summary>
        // Specifies if the absence of file name and file times should be ignored when loading a message.
        // </summary>
        [DefaultValue(false)]
        [Description("Specifies if the absence of file name and file times should be ignored when loading a message.")]
        protected internal virtual bool IgnoreFileWarnings { set { FIgnoreFileWarnings = value; } get { return FIgnoreFileWarnings; } }
        // <summary>
        // Specifies file modification date and time in UTC (optional).
        // </summary>
        [Description("Specifies file modification date and time in UTC (optional).")]
        protected internal virtual DateTime FileModified { set { FFileModified = value; } get { return FFileModified; } }
        // <summary>
        // Specifies file creation date and time in UTC (optional).
        // </summary>
        [Description("Specifies file creation date and time in UTC (optional).")]
        protected internal virtual DateTime FileCreated { set { FFileCreated = value; } get { return FFileCreated; } }
    }
}
