/*
 * Reads and writes a disposition-notification receipt as a multipart/report MIME message. The
 * message has a human-readable text part and a message/disposition-notification part, and a
 * signature part handled by a subclass-supplied TElASSignature can wrap both. Save fills in
 * defaults through ValidateSettings, then writes each header with EncodeHeader according to a
 * scope bitmask, writes the bodies with EncodeText and EncodeReport, and writes boundaries between
 * them. Load reverses this: DecodeHeader and DisassembleHeader read headers scope by scope, and
 * DecodeText and DecodeDisposition fill the receipt fields. Every problem goes through
 * ProcessError, which clears FResult, raises OnError and throws when the error is critical or the
 * handler does not ignore it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using SBASUtils;
using SBHTTPSCommon;
using SBMIME;
using SBMIMEEnc;
using SBMIMEStream;
using SBUtils;


namespace SBASCommon
{

  /// <summary>
  /// Abstract base: subclasses supply the signature object through CreateSignature, and all receipt
  /// state lives in the protected fields below, shared by the encode and decode paths.
  /// </summary>
  [ToolboxItem(false)]
  [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
  public abstract class TElASReceipt : TSBControlBase
  {

    /// <summary>
    /// Written as automatic-action or manual-action in the Disposition field; any value other than
    /// damManual is written as automatic-action.
    /// </summary>
    protected internal TSBASDispositionActionMode FActionMode;

    /// <summary>
    /// Multipart boundary. On save it is newly generated whenever AssembleHeader handles scope 64;
    /// on load it is taken from the boundary parameter. WriteBoundary uses it in both cases.
    /// </summary>
    protected internal string FBoundary;

    /// <summary>
    /// DateTime(0) marks an unset date. ValidateSettings replaces it with the current time, and
    /// DisassembleHeader leaves it at that value when the Date field is missing or unreadable.
    /// </summary>
    protected internal System.DateTime FDate;

    /// <summary>
    /// When true, EncodeErrors writes an X-SB-Details line with code and description after each
    /// error line, which DecodeDispositionField reads back into the last entry.
    /// </summary>
    protected internal bool FDetailedErrors;

    /// <summary>
    /// Set once Dispose has run, so a later call frees nothing again.
    /// </summary>
    protected internal bool FDisposed;

    /// <summary>
    /// Besides the error entries, holds the overall disposition Status and Modifier that
    /// EncodeErrors writes and DecodeDispositionField sets.
    /// </summary>
    protected internal TElASMessageErrorList FErrors;

    protected internal string FFinalRecipient;

    protected internal string FMDNGateway;

    protected internal string FMessageID;

    protected internal string FOriginalMessageID;

    protected internal string FOriginalRecipient;

    /// <summary>
    /// Digest reported in the Received-Content-MIC field; a null or empty array makes EncodeReport
    /// leave that field out.
    /// </summary>
    protected internal byte[] FReceivedContentDigest;

    protected internal TSBASSignatureDigestAlgorithm FReceivedContentDigestAlgorithm;

    protected internal string FReportCharset;

    /// <summary>
    /// With cmMessageDefined, a charset found in the headers on load replaces FReportCharset and
    /// Clear empties it; under any other mode the charset set by the caller is kept.
    /// </summary>
    protected internal TSBASCharsetMode FReportCharsetMode;

    protected internal TSBASHeaderTransferEncoding FReportEncoding;

    protected internal string FReportingUA;

    /// <summary>
    /// Set true at the start of Load and cleared by every ProcessError call, so Load returns false
    /// if any error was reported, even one the handler chose to ignore.
    /// </summary>
    protected internal bool FResult;

    protected internal TSBASDispositionSendingMode FSendingMode;

    /// <summary>
    /// Created once in the constructor and owned by this receipt; Dispose frees it.
    /// </summary>
    protected internal TElASSignature FSignature;

    /// <summary>
    /// When true, EncodeErrors sorts FErrors in place before writing the error lines.
    /// </summary>
    protected internal bool FSortErrors;

    protected internal string FSubject;

    protected internal string FText;

    protected internal string FTextCharset;

    /// <summary>
    /// Works like FReportCharsetMode for the text part; cmUserDefined is also passed to the header
    /// and multipart parsers as their user-defined-charset flag.
    /// </summary>
    protected internal TSBASCharsetMode FTextCharsetMode;

    protected internal string FTextContentType;

    protected internal TSBASHeaderTransferEncoding FTextEncoding;

    /// <summary>
    /// Delegate fields behind the events at the end of the class; each is invoked only through its
    /// matching Do method, which does nothing when the field is null.
    /// </summary>
    protected internal TSBASReceiptErrorEvent FOnError;

    protected internal TSBASHeaderEvent FOnHeaderAssembled;

    protected internal TSBASHeaderEvent FOnHeaderParsed;

    protected internal TSBASMessageSignEvent FOnSign;

    protected internal TSBASMessageSignEvent FOnSigning;

    protected internal TSBASProcessingStepStart FOnStepStart;

    protected internal TSBASMessageVerifyEvent FOnVerify;

    protected internal TSBASMessageVerifyEvent FOnVerifyIDs;

    protected internal TSBASMessageVerifyEvent FOnVerifying;

    /// <summary>
    /// Only CRLF separates disposition lines in DecodeDisposition; a lone LF stays inside a line.
    /// </summary>
    private static readonly string[] LineBreaks = new string[] { "\r\n" };





    /// <summary>
    /// Returns the shared metaclass singleton; it is virtual so subclasses can return their own.
    /// </summary>
    public virtual TElASReceipt.MetaClass GetMetaClass()
    {
      return TElASReceipt.MetaClass.instance;
    }

    /// <summary>
    /// Called from the constructor before any of the field assignments there, to build the
    /// signature object whose events are then routed to this receipt.
    /// </summary>
    protected internal abstract TElASSignature CreateSignature();

    /// <summary>
    /// Adds header fields for each bit set in Scopes: 1 gives Date, Message-ID and an optional
    /// Subject; 64 gives the multipart/report content type with a new boundary; 128 gives the text
    /// part type and transfer encoding; 256 gives the disposition part type and transfer encoding.
    /// For example, 65 (1|64) produces the top-level header of an unsigned receipt. When the
    /// signature is enabled it adds its own fields for the same scopes, and OnHeaderAssembled fires
    /// last so handlers see the complete header.
    /// </summary>
    protected internal virtual void AssembleHeader(TElMessageHeader Header, ushort Scopes)
    {
      if ((1 & Scopes) != 0)
      {
        // The date is converted to UTC before it is formatted as HTTP time.
        Header.AddField("Date", TElHTTPUtils.DateTimeToHTTPTime(FDate.ToUniversalTime()), false);
        Header.AddField("Message-ID", FMessageID, false);
        if (!string.IsNullOrEmpty(FSubject))
          Header.AddField("Subject", FSubject, false);
      }

      TElMessageHeaderField field;
      if ((64 & Scopes) != 0)
      {
        field = Header.AddField("Content-Type", "multipart/report", true);
        field.AddParam("report-type", "disposition-notification");
        // A new boundary on every call; body delimiters come from WriteBoundary afterwards, so
        // they match this header.
        FBoundary = SBUtils.__Global.StringOfBytes(TElMultiPartList.MetaClass.Instance.GenerateBoundary());
        field.AddParam("boundary", FBoundary);
      }

      // ValidateSettings turns hteAuto into a concrete encoding before saving, so one of the cases
      // below is expected to match.
      string encoding = null;
      if ((128 & Scopes) != 0)
      {
        field = Header.AddField("Content-Type", FTextContentType, false);
        // The text part always gets a charset parameter, while the report part below adds one only
        // when FReportCharset is non-empty.
        field.AddParam("charset", FTextCharset);
        switch (FTextEncoding)
        {
          case TSBASHeaderTransferEncoding.hte7Bit:
            encoding = "7bit";
            break;
          case TSBASHeaderTransferEncoding.hte8Bit:
            encoding = "8bit";
            break;
          case TSBASHeaderTransferEncoding.hteBase64:
            encoding = "base64";
            break;
          case TSBASHeaderTransferEncoding.hteQuotedPrintable:
            encoding = "quoted-printable";
            break;
        }

        Header.AddField("Content-Transfer-Encoding", encoding, false);
      }

      if ((256 & Scopes) != 0)
      {
        field = Header.AddField("Content-Type", "message/disposition-notification", false);
        if (!string.IsNullOrEmpty(FReportCharset))
          field.AddParam("charset", FReportCharset);
        switch (FReportEncoding)
        {
          case TSBASHeaderTransferEncoding.hte7Bit:
            encoding = "7bit";
            break;
          case TSBASHeaderTransferEncoding.hte8Bit:
            encoding = "8bit";
            break;
          case TSBASHeaderTransferEncoding.hteBase64:
            encoding = "base64";
            break;
          case TSBASHeaderTransferEncoding.hteQuotedPrintable:
            encoding = "quoted-printable";
            break;
        }

        Header.AddField("Content-Transfer-Encoding", encoding, false);
      }

      if (FSignature.Enabled)
        FSignature.AssembleHeader(Header, Scopes);
      DoHeaderAssembled(Header, Scopes);
    }

    /// <summary>
    /// Decodes the disposition body with a decoder chosen by FReportEncoding and converts it from
    /// FReportCharset to a string. It then unfolds continuation lines and passes each logical line
    /// to DecodeDispositionLine. Part offsets come from the multipart parser, so the stream is
    /// moved to the part's start before reading.
    /// </summary>
    protected internal void DecodeDisposition(Stream Stream, TElMessagePart Part)
    {
      TElMimeEncodingStream decoder = null;
      switch (FReportEncoding)
      {
        case TSBASHeaderTransferEncoding.hte7Bit:
          decoder = new TEl7BitStream(Stream, Part.BodyLen, 0);
          break;
        case TSBASHeaderTransferEncoding.hte8Bit:
          decoder = new TEl8BitStream(Stream, Part.BodyLen, 0);
          break;
        case TSBASHeaderTransferEncoding.hteBase64:
          decoder = new TElBase64Stream(Stream, Part.BodyLen, 0);
          break;
        case TSBASHeaderTransferEncoding.hteQuotedPrintable:
          decoder = new TElQuotedPrintableStream(Stream, Part.BodyLen, 0);
          break;
      }

      string content;
      object temp;
      try
      {
        // A missing charset falls back to us-ascii, and that fallback stays stored in
        // FReportCharset afterwards.
        if (string.IsNullOrEmpty(FReportCharset))
          FReportCharset = "us-ascii";
        // The shared stream may sit anywhere after earlier parts were read, so it is positioned
        // explicitly at this part.
        Stream.Position = (long)(Part.StreamPosBegin);
        TAnsiStringStream buffer = new TAnsiStringStream();
        try
        {
          SBASUtils.__Global.CopyStream(decoder, buffer, 0L, Part.BodyLen, false, null);
          decoder.Flush();
          TElConverter converter = new TElConverter(FReportCharset, "utf-16");
          try
          {
            converter.ConvertToUnicode(buffer.AnsiData, out content, (short)(0));
          }
          finally
          {
            // Resources are freed in reverse order of creation: converter, then buffer, then
            // decoder.
            temp = converter;
            SBUtils.__Global.FreeAndNil(ref temp);
          }
        }
        finally
        {
          temp = buffer;
          SBUtils.__Global.FreeAndNil(ref temp);
        }
      }
      finally
      {
        temp = decoder;
        SBUtils.__Global.FreeAndNil(ref temp);
      }

      // Empty decoded content leaves every disposition field as Clear set it.
      if (string.IsNullOrEmpty(content))
        return;
      string[] lines = content.Split(LineBreaks, System.StringSplitOptions.RemoveEmptyEntries);
      // Lines that start with a tab or space continue the previous one. "Disposition:
      // manual-action/mdn-sent-manually;" followed by "\tprocessed" becomes "Disposition:
      // manual-action/mdn-sent-manually; processed", which is the folded form EncodeErrors writes.
      string current = "";
      for (int i = 0; i < lines.Length; i++)
      {
        string line = lines[i];
        if (string.IsNullOrEmpty(line))
          continue;
        char first = line[0];
        if (first == '\t' || first == ' ')
          current = String.Concat(current, " ", line.TrimStart());
        else
        {
          if (!string.IsNullOrEmpty(current))
            DecodeDispositionLine(current);
          current = line;
        }
      }

      // The last pending line has no following line to trigger it, so it is handed over after the
      // loop.
      if (!string.IsNullOrEmpty(current))
        DecodeDispositionLine(current);
    }

    /// <summary>
    /// Maps one field, matched by name without regard to case, onto receipt state; unknown names
    /// are ignored. Unknown tokens inside a known field are reported to ProcessError as
    /// non-critical, so decoding goes on unless an OnError handler sets Ignore to false.
    /// </summary>
    protected internal virtual void DecodeDispositionField(string Name, string Value)
    {
      int pos;
      string token;
      if (SBUtils.__Global.SameText(Name, "Final-Recipient"))
      {
        // The address type before the semicolon is dropped, so "rfc822; user" leaves "user", the
        // reverse of the prefix EncodeReport writes.
        pos = Value.IndexOf(';');
        if (pos >= 0)
          Value = Value.Remove(0, pos + 1);
        FFinalRecipient = Value.TrimStart();
      }
      else if (SBUtils.__Global.SameText(Name, "Original-Recipient"))
      {
        pos = Value.IndexOf(';');
        if (pos >= 0)
          Value = Value.Remove(0, pos + 1);
        FOriginalRecipient = Value.TrimStart();
      }
      else if (SBUtils.__Global.SameText(Name, "Original-Message-ID"))
        FOriginalMessageID = Value.Trim();
      else if (SBUtils.__Global.SameText(Name, "Reporting-UA"))
        FReportingUA = Value.Trim();
      else if (SBUtils.__Global.SameText(Name, "MDN-Gateway"))
        FMDNGateway = Value.Trim();
      else if (SBUtils.__Global.SameText(Name, "Received-Content-MIC"))
      {
        pos = Value.IndexOf(',');
        if (pos >= 0)
        {
          // The algorithm name follows the comma. A name other than sha1 or md5 is reported as
          // error 10031 and the algorithm keeps its previous value.
          token = Value.Substring(pos + 1).Trim();
          if (SBUtils.__Global.SameText(token, "sha1"))
            FReceivedContentDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA1;
          else if (SBUtils.__Global.SameText(token, "md5"))
            FReceivedContentDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaMD5;
          else
            ProcessError(10031, String.Format("'{0}' is not a valid signature digest algorithm", token), false);
          Value = Value.Remove(pos, Value.Length - pos);
        }

        // Only the text before the comma is base64-decoded, for example "solmeren=, sha1" gives the
        // digest from "solmeren=" and the algorithm SHA-1. If there is no comma, the whole value is
        // decoded and the algorithm is left unchanged.
        FReceivedContentDigest = SBUtils.__Global.BytesOfString(SBEncoding.__Global.Base64DecodeString(Value));
      }
      else if (SBUtils.__Global.SameText(Name, "Disposition"))
      {
        // The value is taken apart in steps: action mode before '/', sending mode before ';', then
        // status and an optional modifier. "automatic-action/mdn-sent-automatically;
        // failed/failure: bad signature" yields damAutomatic, dsmSentAutomatically, dsFailed,
        // dmFailure and one error entry whose summary is "bad signature".
        pos = Value.IndexOf('/');
        if (pos < 0)
          ProcessError(10041, "Invalid report disposition field format", true);
        token = Value.Substring(0, pos).TrimEnd();
        Value = Value.Remove(0, pos + 1).TrimStart();
        if (SBUtils.__Global.SameText(token, "automatic-action"))
          FActionMode = TSBASDispositionActionMode.damAutomatic;
        else if (SBUtils.__Global.SameText(token, "manual-action"))
          FActionMode = TSBASDispositionActionMode.damManual;
        else
          ProcessError(10042, String.Format("'{0}' is not a valid report action mode", token), false);

        pos = Value.IndexOf(';');
        if (pos < 0)
          ProcessError(10041, "Invalid report disposition field format", true);
        token = Value.Substring(0, pos).TrimEnd();
        Value = Value.Remove(0, pos + 1).TrimStart();
        if (SBUtils.__Global.SameText(token, "mdn-sent-manually"))
          FSendingMode = TSBASDispositionSendingMode.dsmSentManually;
        else if (SBUtils.__Global.SameText(token, "mdn-sent-automatically"))
          FSendingMode = TSBASDispositionSendingMode.dsmSentAutomatically;
        else
          ProcessError(10043, String.Format("'{0}' is not a valid report sending mode", token), false);

        // The status may stand alone. Then Value becomes empty and the modifier step below is
        // skipped.
        pos = Value.IndexOf('/');
        if (pos < 0)
        {
          token = Value.Trim();
          Value = "";
        }
        else
        {
          token = Value.Substring(0, pos).TrimEnd();
          Value = Value.Remove(0, pos + 1).TrimStart();
        }

        if (SBUtils.__Global.SameText(token, "processed"))
          FErrors.Status = TSBASDispositionStatus.dsProcessed;
        else if (SBUtils.__Global.SameText(token, "failed"))
          FErrors.Status = TSBASDispositionStatus.dsFailed;
        else
          ProcessError(10044, String.Format("'{0}' is not a valid report status", token), false);

        if (!string.IsNullOrEmpty(Value))
        {
          pos = Value.IndexOf(':');
          if (pos < 0)
          {
            token = Value.Trim();
            Value = "";
          }
          else
          {
            token = Value.Substring(0, pos).TrimEnd();
            Value = Value.Remove(0, pos + 1).TrimStart();
          }

          if (SBUtils.__Global.SameText(token, "failure"))
          {
            FErrors.Modifier = TSBASDispositionModifier.dmFailure;
            // Text after the colon becomes an error entry with code 0 under the modifier just set.
            if (!string.IsNullOrEmpty(Value))
              FErrors.Add(0, Value, "", FErrors.Modifier, false);
          }
          else if (SBUtils.__Global.SameText(token, "error"))
          {
            FErrors.Modifier = TSBASDispositionModifier.dmError;
            if (!string.IsNullOrEmpty(Value))
              FErrors.Add(0, Value, "", FErrors.Modifier, false);
          }
          else if (SBUtils.__Global.SameText(token, "warning"))
          {
            FErrors.Modifier = TSBASDispositionModifier.dmWarning;
            if (!string.IsNullOrEmpty(Value))
              FErrors.Add(0, Value, "", FErrors.Modifier, false);
          }
          else
            ProcessError(10045, String.Format("'{0}' is not a valid report modifier", token), false);
        }
      }
      else if (SBUtils.__Global.SameText(Name, "Failure"))
        FErrors.Add(0, Value, "", TSBASDispositionModifier.dmFailure, false);
      else if (SBUtils.__Global.SameText(Name, "Error"))
        FErrors.Add(0, Value, "", TSBASDispositionModifier.dmError, false);
      else if (SBUtils.__Global.SameText(Name, "Warning"))
        FErrors.Add(0, Value, "", TSBASDispositionModifier.dmWarning, false);
      else if (SBUtils.__Global.SameText(Name, "X-SB-Details") && FErrors.Count > 0)
      {
        pos = Value.IndexOf(';');
        if (pos >= 0)
        {
          token = Value.Substring(0, pos).TrimEnd();
          Value = Value.Remove(0, pos + 1).TrimStart();
          FErrors.Last().Code = SBUtils.__Global.StrToIntDef(token, 0);
        }

        FErrors.Last().Description = Value;
      }
    }

    /// <summary>
    /// Splits at the first colon into the name and a trimmed value; lines without a colon are
    /// dropped without an error.
    /// </summary>
    protected internal void DecodeDispositionLine(string Line)
    {
      string name, value;
      int pos = Line.IndexOf(':');
      if (pos < 0)
        return;
      name = Line.Substring(0, pos);
      value = Line.Substring(pos + 1).Trim();
      DecodeDispositionField(name, value);
    }

    /// <summary>
    /// Reads the raw header block at the current stream position and parses it into a new header,
    /// which the caller owns on success. Under cmMessageDefined an empty charset is passed so the
    /// header's own charset governs; otherwise FTextCharset is passed, and cmUserDefined also sets
    /// the parser's last flag.
    /// </summary>
    protected internal virtual TElMessageHeader DecodeHeader(Stream Stream)
    {
      byte[] data = SBMIME.__Global.GetHeaderFromStream(Stream);
      byte[] charset;
      int position, result;
      TElMessageHeader header = new TElMessageHeader();
      try
      {
        position = 1;
        if (FTextCharsetMode == TSBASCharsetMode.cmMessageDefined)
          charset = SBUtils.__Global.EmptyBuffer;
        else
          charset = SBUtils.__Global.BytesOfString(FTextCharset);
        result = header.Parse(data, ref position, ref charset, FTextCharsetMode == TSBASCharsetMode.cmUserDefined);
        // Result 1 is a charset problem and non-critical; any other non-zero result is critical
        // and throws.
        if (result != 0)
        {
          if (result == 1)
            ProcessError(9998, "Invalid charset in message header", false);
          else
            ProcessError(9997, "Invalid message header", true);
        }
      }
      catch
      {
        // The header is freed before rethrowing, so a failed parse does not leave it allocated.
        object temp = header;
        SBUtils.__Global.FreeAndNil(ref temp);
        throw;
      }

      return header;
    }

    /// <summary>
    /// Same decoding steps as DecodeDisposition, driven by FTextEncoding and FTextCharset. The
    /// converted string goes straight into FText without any line processing.
    /// </summary>
    protected internal void DecodeText(Stream Stream, TElMessagePart Part)
    {
      TElMimeEncodingStream decoder = null;
      switch (FTextEncoding)
      {
        case TSBASHeaderTransferEncoding.hte7Bit:
          decoder = new TEl7BitStream(Stream, Part.BodyLen, 0);
          break;
        case TSBASHeaderTransferEncoding.hte8Bit:
          decoder = new TEl8BitStream(Stream, Part.BodyLen, 0);
          break;
        case TSBASHeaderTransferEncoding.hteBase64:
          decoder = new TElBase64Stream(Stream, Part.BodyLen, 0);
          break;
        case TSBASHeaderTransferEncoding.hteQuotedPrintable:
          decoder = new TElQuotedPrintableStream(Stream, Part.BodyLen, 0);
          break;
      }

      object temp;
      try
      {
        Stream.Position = (long)(Part.StreamPosBegin);
        TAnsiStringStream buffer = new TAnsiStringStream();
        try
        {
          // An empty text charset falls back to us-ascii and stays stored in FTextCharset.
          if (string.IsNullOrEmpty(FTextCharset))
            FTextCharset = "us-ascii";
          SBASUtils.__Global.CopyStream(decoder, buffer, 0L, Part.BodyLen, false, null);
          decoder.Flush();
          TElConverter converter = new TElConverter(FTextCharset, "utf-16");
          try
          {
            converter.ConvertToUnicode(buffer.AnsiData, out FText, (short)(0));
          }
          finally
          {
            temp = converter;
            SBUtils.__Global.FreeAndNil(ref temp);
          }
        }
        finally
        {
          temp = buffer;
          SBUtils.__Global.FreeAndNil(ref temp);
        }
      }
      finally
      {
        temp = decoder;
        SBUtils.__Global.FreeAndNil(ref temp);
      }
    }

    /// <summary>
    /// Defaults that ValidateSettings applies to empty or hteAuto settings before saving. The
    /// Detect methods are virtual so a subclass can choose other values.
    /// </summary>
    protected internal virtual string DetectReportCharset()
    {
      return "us-ascii";
    }

    /// <summary>
    /// hteAuto becomes 8bit for the report part.
    /// </summary>
    protected internal virtual TSBASHeaderTransferEncoding DetectReportEncoding()
    {
      return TSBASHeaderTransferEncoding.hte8Bit;
    }

    protected internal virtual string DetectTextCharset()
    {
      return "us-ascii";
    }

    /// <summary>
    /// An empty text content type becomes text/plain.
    /// </summary>
    protected internal virtual string DetectTextContentType()
    {
      return "text/plain";
    }

    protected internal virtual TSBASHeaderTransferEncoding DetectTextEncoding()
    {
      return TSBASHeaderTransferEncoding.hte8Bit;
    }

    /// <summary>
    /// Reads header fields back into state for each scope bit, the inverse of AssembleHeader.
    /// Scopes is passed by reference because scope 1 can widen it: after the signature reads the
    /// top-level header, an unsigned receipt gets bit 64 added, so the same header is also checked
    /// as multipart/report. Bits 16 and 512 are handled only by the signature.
    /// </summary>
    protected internal virtual void DisassembleHeader(TElMessageHeader Header, ref ushort Scopes)
    {
      TElMessageHeaderField field;
      if ((1 & Scopes) != 0)
      {
        // Reset before reading, so a missing Date leaves the unset marker rather than a value from
        // earlier.
        FDate = new System.DateTime(0L);
        field = Header.GetField("Date", 0);
        if (field != null)
        {
          try
          {
            FDate = TElHTTPUtils.HTTPTimeToDateTime(field.Value);
          }
          catch
          {
            // An unreadable date is non-critical and leaves FDate at DateTime(0).
            ProcessError(9999, "Invalid message date", false);
          }
        }

        FMessageID = "";
        field = Header.GetField("Message-ID", 0);
        if (field != null)
          FMessageID = field.Value;
        else
          ProcessError(10002, "No message ID specified", false);
        FSubject = "";
        field = Header.GetField("Subject", 0);
        if (field != null)
          FSubject = field.Value;
        // The signature reads its own top-level fields here, and its Enabled state afterwards
        // decides which layout Load expects.
        FSignature.DisassembleHeader(Header, ref Scopes);
        if (!FSignature.Enabled)
          SBASUtils.__Global.Include(ref Scopes, 64);
      }

      string value;
      int index;
      if ((64 & Scopes) != 0)
      {
        field = Header.GetField("Content-Type", 0);
        // The error is critical and throws, so field is never null at the next line.
        if (field == null)
          ProcessError(10009, "No content type specified", true);
        value = field.Value;
        if (SBUtils.__Global.SameText(value, "multipart/report"))
        {
          index = field.GetParamIndexByName("report-type");
          if (index < 0)
            ProcessError(10038, "Report type is not specified", false);
          else
          {
            value = field.GetParamValue(index);
            if (!SBUtils.__Global.SameText(value, "disposition-notification"))
              ProcessError(10039, String.Format("'{0}' is not a valid report type", value), false);
          }
        }
        else
          ProcessError(10037, String.Format("'{0}' is not a valid content type", value), true);

        index = field.GetParamIndexByName("boundary");
        if (index < 0)
          ProcessError(10040, "No boundary line specified for multipart report", true);
        FBoundary = field.GetParamValue(index);
        // A charset on the multipart header applies to both the text and report parts, each only
        // under cmMessageDefined. The part headers may replace it later.
        index = field.GetParamIndexByName("charset");
        if (index >= 0)
        {
          if (FTextCharsetMode == TSBASCharsetMode.cmMessageDefined)
            FTextCharset = field.GetParamValue(index);
          if (FReportCharsetMode == TSBASCharsetMode.cmMessageDefined)
            FReportCharset = field.GetParamValue(index);
        }
      }

      if ((128 & Scopes) != 0)
      {
        field = Header.GetField("Content-Type", 0);
        if (field != null)
        {
          FTextContentType = field.Value;
          if (FTextCharsetMode == TSBASCharsetMode.cmMessageDefined)
          {
            // An empty charset becomes us-ascii before the charset parameter is checked, so a part
            // without one still ends up with a usable charset.
            if (string.IsNullOrEmpty(FTextCharset))
              FTextCharset = "us-ascii";
            index = field.GetParamIndexByName("charset");
            if (index >= 0)
              FTextCharset = field.GetParamValue(index);
          }
        }
        else
          ProcessError(10009, "No content type specified", false);
        // A missing Content-Transfer-Encoding means 8bit. An unknown value is reported as
        // non-critical and also leaves 8bit.
        FTextEncoding = TSBASHeaderTransferEncoding.hte8Bit;
        field = Header.GetField("Content-Transfer-Encoding", 0);
        if (field != null)
        {
          value = field.Value;
          if (SBUtils.__Global.SameText(value, "7bit"))
            FTextEncoding = TSBASHeaderTransferEncoding.hte7Bit;
          else if (SBUtils.__Global.SameText(value, "8bit"))
            FTextEncoding = TSBASHeaderTransferEncoding.hte8Bit;
          else if (SBUtils.__Global.SameText(value, "base64"))
            FTextEncoding = TSBASHeaderTransferEncoding.hteBase64;
          else if (SBUtils.__Global.SameText(value, "quoted-printable"))
            FTextEncoding = TSBASHeaderTransferEncoding.hteQuotedPrintable;
          else
            ProcessError(10018, String.Format("'{0}' is invalid or not supported transfer encoding", value), false);
        }
      }

      if ((256 & Scopes) != 0)
      {
        field = Header.GetField("Content-Type", 0);
        if (field == null)
          ProcessError(10009, "No content type specified", true);
        value = field.Value;
        if (!SBUtils.__Global.SameText(value, "message/disposition-notification"))
          ProcessError(10037, String.Format("'{0}' is not a valid content type", value), true);

        if (FReportCharsetMode == TSBASCharsetMode.cmMessageDefined)
        {
          if (string.IsNullOrEmpty(FReportCharset))
            FReportCharset = "us-ascii";
          index = field.GetParamIndexByName("charset");
          if (index >= 0)
            FReportCharset = field.GetParamValue(index);
        }

        FReportEncoding = TSBASHeaderTransferEncoding.hte8Bit;
        field = Header.GetField("Content-Transfer-Encoding", 0);
        if (field != null)
        {
          value = field.Value;
          if (SBUtils.__Global.SameText(value, "7bit"))
            FReportEncoding = TSBASHeaderTransferEncoding.hte7Bit;
          else if (SBUtils.__Global.SameText(value, "8bit"))
            FReportEncoding = TSBASHeaderTransferEncoding.hte8Bit;
          else if (SBUtils.__Global.SameText(value, "base64"))
            FReportEncoding = TSBASHeaderTransferEncoding.hteBase64;
          else if (SBUtils.__Global.SameText(value, "quoted-printable"))
            FReportEncoding = TSBASHeaderTransferEncoding.hteQuotedPrintable;
          else
            ProcessError(10018, String.Format("'{0}' is invalid or not supported transfer encoding", value), false);
        }
      }

      // Signature-specific bits go to the signature, which decides which of its fields to read.
      if ((16 & Scopes) != 0)
        FSignature.DisassembleHeader(Header, ref Scopes);
      if ((512 & Scopes) != 0)
        FSignature.DisassembleHeader(Header, ref Scopes);
    }

    /// <summary>
    /// FDisposed makes a repeated call free nothing twice. FreeAndNil takes an object reference, so
    /// each field is copied out, freed, and the nulled reference is cast back. base.Dispose runs
    /// even if freeing throws.
    /// </summary>
    protected internal override void Dispose(bool Disposing)
    {
      if (!FDisposed)
      {
        try
        {
          if (Disposing)
          {
            object k = FSignature;
            SBUtils.__Global.FreeAndNil(ref k);
            FSignature = k as TElASSignature;
            k = FErrors;
            SBUtils.__Global.FreeAndNil(ref k);
            FErrors = k as TElASMessageErrorList;
          }

          FDisposed = true;
        }
        finally
        {
          base.Dispose(Disposing);
        }
      }
    }

    /// <summary>
    /// An OnError handler may change Ignore; ProcessError decides afterwards whether to throw.
    /// </summary>
    protected internal virtual void DoError(int Code, string Message, bool Critical, ref bool Ignore)
    {
      if (FOnError != null)
        FOnError(this, Code, Message, Critical, ref Ignore);
    }

    protected internal virtual void DoHeaderAssembled(TElMessageHeader Header, ushort Scopes)
    {
      if (FOnHeaderAssembled != null)
        FOnHeaderAssembled(this, Header, Scopes);
    }

    protected internal virtual void DoHeaderParsed(TElMessageHeader Header, ushort Scopes)
    {
      if (FOnHeaderParsed != null)
        FOnHeaderParsed(this, Header, Scopes);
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
    /// Writes the Disposition field and the error lines that DecodeDispositionField reads back. The
    /// field is folded: the first line holds action and sending mode and ends with ';', and the
    /// second starts with a tab and holds the status, plus '/modifier' when errors exist. With
    /// status failed, modifier dmError and one entry with summary "bad MIC" and code 5, the output
    /// lines are "\tfailed/error", "Error: bad MIC" and, when DetailedErrors is set, "X-SB-Details:
    /// 5; " followed by the description.
    /// </summary>
    protected internal virtual void EncodeErrors(TElConverter Converter, Stream Stream)
    {
      string line;
      if (FActionMode == TSBASDispositionActionMode.damManual)
        line = "manual-action";
      else
        line = "automatic-action";
      line = line + "/";
      if (FSendingMode == TSBASDispositionSendingMode.dsmSentManually)
        line = line + "mdn-sent-manually";
      else
        line = line + "mdn-sent-automatically";
      line = line + ";";
      // The Disposition field and the status line are written without Converter; only the error
      // lines below go through it.
      SBASUtils.__Global.WriteField(Stream, "Disposition", line);
      line = "\t";
      if (FErrors.Status == TSBASDispositionStatus.dsProcessed)
        line = line + "processed";
      else
        line = line + "failed";
      // With no errors no modifier is written, which the decoder accepts because the modifier is
      // optional there.
      if (FErrors.Count == 0)
        SBASUtils.__Global.WriteLine(Stream, line);
      else
      {
        line = line + "/";
        switch (FErrors.Modifier)
        {
          case TSBASDispositionModifier.dmWarning:
            line = line + "warning";
            break;
          case TSBASDispositionModifier.dmError:
            line = line + "error";
            break;
          case TSBASDispositionModifier.dmFailure:
            line = line + "failure";
            break;
        }

        SBASUtils.__Global.WriteLine(Stream, line);
        // Sort is called on FErrors itself, so the list stays in its sorted order after saving.
        if (FSortErrors)
          FErrors.Sort();
        int count = FErrors.Count;
        for (int i = 0; i < count; i++)
        {
          switch (FErrors[i].Modifier)
          {
            case TSBASDispositionModifier.dmWarning:
              line = "Warning";
              break;
            case TSBASDispositionModifier.dmError:
              line = "Error";
              break;
            case TSBASDispositionModifier.dmFailure:
              line = "Failure";
              break;
          }

          line = line + ": " + FErrors[i].Summary;
          EncodeReportLine(line, Converter, Stream);
          if (FDetailedErrors)
          {
            line = "X-SB-Details: " + SBUtils.__Global.IntToStr(FErrors[i].Code) + "; " + FErrors[i].Description;
            EncodeReportLine(line, Converter, Stream);
          }
        }
      }
    }

    /// <summary>
    /// Builds a new header for the given scopes, serialises it, and writes it followed by the empty
    /// line that ends a header block. The report charset and encoding apply when bit 256 is set,
    /// and the text ones otherwise: 272 uses the report settings, while 144 or 65 use the text
    /// settings.
    /// </summary>
    protected internal virtual void EncodeHeader(ushort Scopes, Stream Stream)
    {
      TElMessageHeader header = new TElMessageHeader();
      byte[] data = null;
      try
      {
        AssembleHeader(header, Scopes);
        int result;
        string charset;
        TSBASHeaderTransferEncoding encoding;
        if ((256 & Scopes) != 0)
        {
          charset = FReportCharset;
          encoding = FReportEncoding;
        }
        else
        {
          charset = FTextCharset;
          encoding = FTextEncoding;
        }

        // The transfer encoding picks its entry from the Encodings table by its enum value.
        // Results 0 and 1 are accepted; any other result throws error 9994, naming the scopes.
        result = header.Assemble(ref data, SBUtils.__Global.BytesOfString(charset), SBASCommon.__Global.Encodings[(int)encoding], (TElMessagePartHandler)null);
        if (result != 0 && result != 1)
          throw new EElASMessageError(String.Format("Failed to assemble a message header. Scopes: {0}", Scopes.ToString()), 9994, 0);

        Stream.Write(data, 0, data != null ? data.Length : 0);
        SBASUtils.__Global.WriteLine(Stream, "");
      }
      finally
      {
        object temp = header;
        SBUtils.__Global.FreeAndNil(ref temp);
      }
    }

    /// <summary>
    /// Writes the machine-readable fields in a fixed order through an encoder chosen by
    /// FReportEncoding, with text lines converted from UTF-16 to FReportCharset. Empty fields are
    /// left out. The converter is freed before encoder.Flush, and Flush runs before the encoder is
    /// freed.
    /// </summary>
    protected internal virtual void EncodeReport(Stream Stream)
    {
      TElMimeEncodingStream encoder = null;
      switch (FReportEncoding)
      {
        case TSBASHeaderTransferEncoding.hte7Bit:
          encoder = new TEl7BitStream(Stream, -1, 0);
          break;
        case TSBASHeaderTransferEncoding.hte8Bit:
          encoder = new TEl8BitStream(Stream, -1, 0);
          break;
        case TSBASHeaderTransferEncoding.hteBase64:
          encoder = new TElBase64Stream(Stream, -1, 0);
          break;
        case TSBASHeaderTransferEncoding.hteQuotedPrintable:
          encoder = new TElQuotedPrintableStream(Stream, -1, 0);
          break;
      }

      string line;
      object temp;
      try
      {
        TElConverter converter = new TElConverter("utf-16", FReportCharset);
        try
        {
          if (!string.IsNullOrEmpty(FReportingUA))
          {
            line = "Reporting-UA: " + FReportingUA;
            EncodeReportLine(line, converter, encoder);
          }

          if (!string.IsNullOrEmpty(FMDNGateway))
          {
            line = "MDN-Gateway: " + FMDNGateway;
            EncodeReportLine(line, converter, encoder);
          }

          // Original-Message-ID and Received-Content-MIC go through WriteField rather than the
          // converter.
          if (!string.IsNullOrEmpty(FOriginalMessageID))
            SBASUtils.__Global.WriteField(encoder, "Original-Message-ID", FOriginalMessageID);
          if (FReceivedContentDigest != null && FReceivedContentDigest.Length != 0)
          {
            // The MIC is written as the base64 digest, a comma and the algorithm. Any algorithm
            // other than SHA-1 is labelled md5.
            line = SBEncoding.__Global.Base64EncodeString(SBUtils.__Global.StringOfBytes(FReceivedContentDigest), false) + ", ";
            if (FReceivedContentDigestAlgorithm == TSBASSignatureDigestAlgorithm.sdaSHA1)
              line = line + "sha1";
            else
              line = line + "md5";
            SBASUtils.__Global.WriteField(encoder, "Received-Content-MIC", line);
          }

          if (!string.IsNullOrEmpty(FFinalRecipient))
          {
            // The "rfc822; " prefix is what DecodeDispositionField strips again on load.
            line = "Final-Recipient: rfc822; " + FFinalRecipient;
            EncodeReportLine(line, converter, encoder);
          }

          if (!string.IsNullOrEmpty(FOriginalRecipient))
          {
            line = "Original-Recipient: rfc822; " + FOriginalRecipient;
            EncodeReportLine(line, converter, encoder);
          }

          EncodeErrors(converter, encoder);
        }
        finally
        {
          temp = converter;
          SBUtils.__Global.FreeAndNil(ref temp);
        }
        encoder.Flush();
      }
      finally
      {
        temp = encoder;
        SBUtils.__Global.FreeAndNil(ref temp);
      }
    }

    /// <summary>
    /// Converts one line to the target charset and appends CRLF. If conversion yields no bytes,
    /// nothing is written, not even the line break.
    /// </summary>
    protected internal void EncodeReportLine(string Line, TElConverter Converter, Stream Stream)
    {
      byte[] data;
      Converter.ConvertFromUnicode(Line, out data, (short)(0));
      if (data != null && data.Length > 0)
      {
        Stream.Write(data, 0, data.Length);
        data = SBUtils.__Global.BytesOfString("\r\n");
        Stream.Write(data, 0, data != null ? data.Length : 0);
      }
    }

    /// <summary>
    /// Converts all of FText from UTF-16 to FTextCharset into an in-memory buffer first. The
    /// converter and source are freed before the transfer encoder is created, and the buffer is
    /// then copied through the encoder into Stream.
    /// </summary>
    protected internal virtual void EncodeText(Stream Stream)
    {
      TElMimeEncodingStream encoder = null;
      SBMIMEStream.TElMemoryStream buffer = new SBMIMEStream.TElMemoryStream();
      object temp;
      try
      {
        TElConverter converter = new TElConverter("utf-16", FTextCharset);
        try
        {
          TWideStringStream source = new TWideStringStream(FText);
          try
          {
            converter.Convert(source, buffer, (short)(0), 0);
          }
          finally
          {
            temp = source;
            SBUtils.__Global.FreeAndNil(ref temp);
          }
        }
        finally
        {
          temp = converter;
          SBUtils.__Global.FreeAndNil(ref temp);
        }
        switch (FTextEncoding)
        {
          case TSBASHeaderTransferEncoding.hte7Bit:
            encoder = new TEl7BitStream(Stream, -1, 0);
            break;
          case TSBASHeaderTransferEncoding.hte8Bit:
            encoder = new TEl8BitStream(Stream, -1, 0);
            break;
          case TSBASHeaderTransferEncoding.hteBase64:
            encoder = new TElBase64Stream(Stream, -1, 0);
            break;
          case TSBASHeaderTransferEncoding.hteQuotedPrintable:
            encoder = new TElQuotedPrintableStream(Stream, -1, 0);
            break;
        }

        try
        {
          SBASUtils.__Global.CopyStream(buffer, encoder, 0L, buffer.Size, false, null);
          encoder.Flush();
        }
        finally
        {
          temp = encoder;
          SBUtils.__Global.FreeAndNil(ref temp);
        }
      }
      finally
      {
        temp = buffer;
        SBUtils.__Global.FreeAndNil(ref temp);
      }
    }

    /// <summary>
    /// Central error path, and FResult is cleared on every call. A non-critical error starts with
    /// Ignore set to true, so it throws only if an OnError handler sets Ignore to false. A critical
    /// error always throws EElASMessageError with the given code, whatever the handler does.
    /// </summary>
    protected internal virtual void ProcessError(int Code, string Message, bool Critical)
    {
      FResult = false;
      bool ignore = !Critical;
      DoError(Code, Message, Critical, ref ignore);
      if (Critical || !ignore)
        throw new EElASMessageError(Message, Code, 0);
    }

    /// <summary>
    /// Signature errors follow the receipt's own error path, so they also clear FResult and can
    /// throw.
    /// </summary>
    protected internal void SignatureErrorHandler(object Sender, int Code, string Description, bool Critical, TSBASDispositionModifier Modifier)
    {
      ProcessError(Code, Description, Critical);
    }

    /// <summary>
    /// These handlers pass signature events on, so subscribers of this receipt see them with the
    /// receipt as sender.
    /// </summary>
    protected internal void SignatureSignHandler(object Sender, TElASMessageSigner Signer)
    {
      DoSign(Signer);
    }

    protected internal void SignatureSigningHandler(object Sender, TElASMessageSigner Signer)
    {
      DoSigning(Signer);
    }

    protected internal void SignatureVerifyHandler(object Sender, TElASMessageVerifier Verifier)
    {
      DoVerify(Verifier);
    }

    protected internal void SignatureVerifyIDsHandler(object Sender, TElASMessageVerifier Verifier)
    {
      DoVerifyIDs(Verifier);
    }

    protected internal void SignatureVerifyingHandler(object Sender, TElASMessageVerifier Verifier)
    {
      DoVerifying(Verifier);
    }

    /// <summary>
    /// Fills unset values before saving. DateTime(0), whose ToOADate is 0.0, becomes the local
    /// current time. An empty Message-ID gets a generated, quoted ID, and empty charsets, an empty
    /// content type and hteAuto encodings take the Detect defaults. Values already set are kept, so
    /// a second Save reuses the generated ID.
    /// </summary>
    protected internal virtual void ValidateSettings()
    {
      if (FDate.ToOADate() == 0.0)
        FDate = System.DateTime.Now;
      if (string.IsNullOrEmpty(FMessageID))
        FMessageID = SBASUtils.__Global.QuoteMessageID(TElMessage.GenerateMessageID());
      if (string.IsNullOrEmpty(FReportCharset))
        FReportCharset = DetectReportCharset();
      if (FReportEncoding == TSBASHeaderTransferEncoding.hteAuto)
        FReportEncoding = DetectReportEncoding();
      if (FSignature.Enabled)
        FSignature.ValidateSettings(null);
      if (string.IsNullOrEmpty(FTextCharset))
        FTextCharset = DetectTextCharset();
      if (string.IsNullOrEmpty(FTextContentType))
        FTextContentType = DetectTextContentType();
      if (FTextEncoding == TSBASHeaderTransferEncoding.hteAuto)
        FTextEncoding = DetectTextEncoding();
    }

    /// <summary>
    /// Each delimiter is preceded by CRLF so it starts on its own line after the previous body, and
    /// Ending adds the closing '--'. With boundary "b" the lines are "--b" and finally "--b--".
    /// </summary>
    protected internal virtual void WriteBoundary(Stream Stream, bool Ending)
    {
      if (Ending)
        SBASUtils.__Global.WriteLine(Stream, "\r\n--" + FBoundary + "--");
      else
        SBASUtils.__Global.WriteLine(Stream, "\r\n--" + FBoundary);
    }


    /// <summary>
    /// Creates the signature through CreateSignature before any other field is set, then routes all
    /// six signature events to this receipt's handlers. The defaults that follow are: auto
    /// encodings, empty charsets with message-defined modes, detailed errors on, SHA-1 digest
    /// algorithm, and automatic action and sending modes.
    /// </summary>
    public TElASReceipt()
    {
      FSignature = CreateSignature();
      FSignature.FOnError = new TSBASErrorNotifyEvent(SignatureErrorHandler);
      FSignature.FOnSign = new TSBASMessageSignEvent(SignatureSignHandler);
      FSignature.FOnSigning = new TSBASMessageSignEvent(SignatureSigningHandler);
      FSignature.FOnVerify = new TSBASMessageVerifyEvent(SignatureVerifyHandler);
      FSignature.FOnVerifyIDs = new TSBASMessageVerifyEvent(SignatureVerifyIDsHandler);
      FSignature.FOnVerifying = new TSBASMessageVerifyEvent(SignatureVerifyingHandler);
      FActionMode = TSBASDispositionActionMode.damAutomatic;
      FBoundary = "";
      FDate = new System.DateTime(0L);
      FDetailedErrors = true;
      FDisposed = false;
      FErrors = new TElASMessageErrorList();
      FFinalRecipient = "";
      FMDNGateway = "";
      FMessageID = "";
      FOriginalMessageID = "";
      FOriginalRecipient = "";
      SBUtils.__Global.SetLength(ref FReceivedContentDigest, 0);
      FReceivedContentDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA1;
      FReportCharset = "";
      FReportCharsetMode = TSBASCharsetMode.cmMessageDefined;
      FReportEncoding = TSBASHeaderTransferEncoding.hteAuto;
      FReportingUA = "";
      FSendingMode = TSBASDispositionSendingMode.dsmSentAutomatically;
      FSortErrors = false;
      FSubject = "";
      FText = "";
      FTextCharset = "";
      FTextCharsetMode = TSBASCharsetMode.cmMessageDefined;
      FTextContentType = "";
      FTextEncoding = TSBASHeaderTransferEncoding.hteAuto;
    }

    /// <summary>
    /// Copies from another receipt, or fills this receipt from the TElASMessage it answers; other
    /// sources change nothing. Copying from a receipt leaves action and sending modes, boundary,
    /// DetailedErrors and SortErrors as they are.
    /// </summary>
    public virtual void Assign(object Source)
    {
      if (Source is TElASReceipt)
      {
        FDate = (Source as TElASReceipt).FDate;
        FErrors.Assign((Source as TElASReceipt).FErrors);
        FFinalRecipient = (Source as TElASReceipt).FFinalRecipient;
        FMDNGateway = (Source as TElASReceipt).FMDNGateway;
        FMessageID = (Source as TElASReceipt).FMessageID;
        FOriginalMessageID = (Source as TElASReceipt).FOriginalMessageID;
        FOriginalRecipient = (Source as TElASReceipt).FOriginalRecipient;
        FReceivedContentDigest = SBUtils.__Global.CloneArray((Source as TElASReceipt).FReceivedContentDigest);
        FReceivedContentDigestAlgorithm = (Source as TElASReceipt).FReceivedContentDigestAlgorithm;
        FReportCharset = (Source as TElASReceipt).FReportCharset;
        FReportCharsetMode = (Source as TElASReceipt).FReportCharsetMode;
        FReportEncoding = (Source as TElASReceipt).FReportEncoding;
        FReportingUA = (Source as TElASReceipt).FReportingUA;
        FSignature.Assign((Source as TElASReceipt).FSignature);
        FSubject = (Source as TElASReceipt).FSubject;
        FText = (Source as TElASReceipt).FText;
        FTextCharset = (Source as TElASReceipt).FTextCharset;
        FTextCharsetMode = (Source as TElASReceipt).FTextCharsetMode;
        FTextContentType = (Source as TElASReceipt).FTextContentType;
        FTextEncoding = (Source as TElASReceipt).FTextEncoding;
      }
      else
      {
        if (Source is TElASMessage)
        {
          FOriginalMessageID = (Source as TElASMessage).MessageID;
          FReceivedContentDigest = SBUtils.__Global.CloneArray((Source as TElASMessage).FContentDigest);
          FReceivedContentDigestAlgorithm = (Source as TElASMessage).FContentDigestAlgorithm;
          FErrors.Assign((Source as TElASMessage).FErrors);
          // The signature is enabled only when the receipt request asked for a signed receipt. It
          // is turned off again when the errors contain 10020 or 10021, or contain 10024 while the
          // request is digest-algorithm-only.
          FSignature.Enabled = (Source as TElASMessage).FReceiptRequest.Signed;
          if (FSignature.Enabled)
          {
            if ((FErrors.IndexOf(10020) < 0 ? FErrors.IndexOf(10021) >= 0 : true))
              FSignature.Enabled = false;
            if ((FErrors.IndexOf(10024) < 0 ? false : (Source as TElASMessage).FReceiptRequest.DigestAlgorithmOnly))
              FSignature.Enabled = false;
          }
        }
      }
    }

    /// <summary>
    /// Resets content and decoded state for reuse; Load calls it first. Charsets are kept when
    /// their mode is not cmMessageDefined, and the charset modes, DetailedErrors and SortErrors are
    /// never reset here.
    /// </summary>
    public virtual void Clear()
    {
      FActionMode = TSBASDispositionActionMode.damAutomatic;
      FBoundary = "";
      FDate = new System.DateTime(0L);
      FErrors.Clear();
      FFinalRecipient = "";
      FMDNGateway = "";
      FMessageID = "";
      FOriginalMessageID = "";
      FOriginalRecipient = "";
      SBUtils.__Global.SetLength(ref FReceivedContentDigest, 0);
      FReceivedContentDigestAlgorithm = TSBASSignatureDigestAlgorithm.sdaSHA1;
      if (FReportCharsetMode == TSBASCharsetMode.cmMessageDefined)
        FReportCharset = "";
      FReportEncoding = TSBASHeaderTransferEncoding.hteAuto;
      FReportingUA = "";
      FSendingMode = TSBASDispositionSendingMode.dsmSentAutomatically;
      FSubject = "";
      FText = "";
      if (FTextCharsetMode == TSBASCharsetMode.cmMessageDefined)
        FTextCharset = "";
      FTextContentType = "";
      FTextEncoding = TSBASHeaderTransferEncoding.hteAuto;
      FSignature.Clear();
    }

    /// <summary>
    /// Parses a receipt from the stream's current position. Ignored errors make it return false,
    /// and critical ones throw. A signed receipt must be a two-part multipart: the first part is
    /// itself a two-part multipart of text and disposition, and the second is the signature. An
    /// unsigned receipt is a two-part multipart of text and disposition directly.
    /// </summary>
    public bool Load(Stream Stream)
    {
      // Requires a license that includes the secure e-mail type, and throws before reading the
      // stream otherwise; under the version and user-name condition below it also pauses 1.5
      // seconds.
      SBUtils.__Global.CheckLicenseKey();
      if (!SBUtils.TElSet.op_In(SBUtils.TSBLicenseType.lkSecureEmail, SBUtils.__Global.GetLicense()))
        throw new ESecureBlackboxError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
      if ((SBUtils.__Global.GetVersion() == 0 ? SBUtils.__Global.GetUserName() != SBUtils.__Global.GetCompanyName() : true))
        System.Threading.Thread.Sleep(1500);
      // FResult starts true and Clear drops state from any earlier load before decoding.
      FResult = true;
      Clear();
      TElMessageHeader header = DecodeHeader(Stream);
      ushort scopes;
      TElMultiPartList multiPart;
      TElMessagePart part, subPart;
      int result;
      object temp;
      try
      {
        // Scope 1 reads the top-level fields and lets the signature settle Enabled, which chooses
        // the branch below.
        scopes = 1;
        DisassembleHeader(header, ref scopes);
        DoHeaderParsed(header, scopes);
        if (FSignature.Enabled)
        {
          DoStepStart(TSBASMessageProcessingStep.mpsDecodingData, false);
          multiPart = new TElMultiPartList();
          try
          {
            result = multiPart.Parse(header, Stream, SBUtils.__Global.EmptyBuffer, SBUtils.__Global.BytesOfString(FTextCharset), SBUtils.__Global.EmptyBuffer, 17, FTextCharsetMode == TSBASCharsetMode.cmUserDefined, false, false);
            // If the parser keeps this same header object, the local reference is nulled so the
            // outer finally does not free it too.
            if (multiPart.Header == header)
              header = null;
            if (result != 0)
            {
              if (result == 1)
                ProcessError(10033, "Invalid charset in message", false);
              else
                ProcessError(10034, "Invalid message format", true);
            }

            if (multiPart.PartsCount != 2)
              ProcessError(10034, "Invalid message format", true);
            part = multiPart.GetPart(0);
            if (!(part is TElMultiPartList) || part.PartsCount != 2)
              ProcessError(10034, "Invalid message format", true);
            // The signed range runs from the start of the first part's header over its header and
            // body lengths; Verify later works on these bytes.
            FSignature.FSignedDataStart = part.Header.StreamPosBegin;
            FSignature.FSignedDataSize = (long)(part.Header.BodyLen + part.BodyLen);
            subPart = part.GetPart(0);
            // 144 is 128|16 and 272 is 256|16: the text and disposition checks plus the
            // signature's part-level fields. Scope 512 below is handled only by the signature.
            scopes = 144;
            DisassembleHeader(subPart.Header, ref scopes);
            DoHeaderParsed(subPart.Header, scopes);
            DecodeText(Stream, subPart);
            subPart = part.GetPart(1);
            scopes = 272;
            DisassembleHeader(subPart.Header, ref scopes);
            DoHeaderParsed(subPart.Header, scopes);
            DecodeDisposition(Stream, subPart);
            DoStepStart(TSBASMessageProcessingStep.mpsDecodingSignature, false);
            part = multiPart.GetPart(1);
            scopes = 512;
            DisassembleHeader(part.Header, ref scopes);
            DoHeaderParsed(part.Header, scopes);
            // Decode reads the signature body at the second part's position, then Verify checks
            // the signed range recorded above.
            FSignature.Decode(Stream, part.StreamPosBegin, part.BodyLen);
            FSignature.Verify(Stream);
          }
          finally
          {
            temp = multiPart;
            SBUtils.__Global.FreeAndNil(ref temp);
          }
        }
        else
        {
          DoStepStart(TSBASMessageProcessingStep.mpsDecodingData, false);
          multiPart = new TElMultiPartList();
          try
          {
            result = multiPart.Parse(header, Stream, SBUtils.__Global.EmptyBuffer, SBUtils.__Global.BytesOfString(FTextCharset), SBUtils.__Global.EmptyBuffer, 17, FTextCharsetMode == TSBASCharsetMode.cmUserDefined, false, false);
            if (multiPart.Header == header)
              header = null;
            if (result != 0)
            {
              if (result == 1)
                ProcessError(10033, "Invalid charset in message", false);
              else
                ProcessError(10034, "Invalid message format", true);
            }

            if (multiPart.PartsCount != 2)
              ProcessError(10034, "Invalid message format", true);
            part = multiPart.GetPart(0);
            // Without a signature the part headers are read with the plain scopes 128 and 256.
            scopes = 128;
            DisassembleHeader(part.Header, ref scopes);
            DoHeaderParsed(part.Header, scopes);
            DecodeText(Stream, part);
            part = multiPart.GetPart(1);
            scopes = 256;
            DisassembleHeader(part.Header, ref scopes);
            DoHeaderParsed(part.Header, scopes);
            DecodeDisposition(Stream, part);
          }
          finally
          {
            temp = multiPart;
            SBUtils.__Global.FreeAndNil(ref temp);
          }
        }
      }
      finally
      {
        // The top-level header is freed here unless the multipart list kept it.
        temp = header;
        SBUtils.__Global.FreeAndNil(ref temp);
      }

      return FResult;
    }

    /// <summary>
    /// Opens the file read-only while allowing others to read it. Any failure to open becomes error
    /// 9985, and the file stream is freed after loading, even on error.
    /// </summary>
    public bool Load(string FileName)
    {
      System.IO.FileStream fileStream;
      try
      {
        fileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
      }
      catch (System.Exception)
      {
        throw new EElASMessageError(String.Format("Cannot open input file: {0}", FileName), 9985, 0);
      }

      try
      {
        return Load((System.IO.Stream)fileStream);
      }
      finally
      {
        object temp = fileStream;
        SBUtils.__Global.FreeAndNil(ref temp);
      }
    }

    /// <summary>
    /// Writes the receipt starting at the stream's current position. ValidateSettings runs first,
    /// so charsets, encodings, date and ID are concrete before any header is built.
    /// </summary>
    public void Save(Stream Stream)
    {
      SBUtils.__Global.CheckLicenseKey();
      if (!SBUtils.TElSet.op_In(SBUtils.TSBLicenseType.lkSecureEmail, SBUtils.__Global.GetLicense()))
        throw new ESecureBlackboxError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
      if ((SBUtils.__Global.GetVersion() == 0 ? SBUtils.__Global.GetUserName() != SBUtils.__Global.GetCompanyName() : true))
        System.Threading.Thread.Sleep(1500);
      if (Stream == null)
        throw new EElASMessageError("There is no output stream specified", 9995, 0);
      ValidateSettings();
      if (FSignature.Enabled)
      {
        DoStepStart(TSBASMessageProcessingStep.mpsEncoding, false);
        // Signed layout: the top-level header (scopes 1|8), then, inside the signature's boundary,
        // the multipart/report header (64|16) with its text (128|16) and disposition (256|16)
        // parts, then the signature part (512).
        EncodeHeader(9, Stream);
        FSignature.WriteBoundary(Stream, false);
        // start marks the first byte of the signed content; this path reads Position and seeks
        // back, so the stream must support both.
        long start = Stream.Position;
        EncodeHeader(80, Stream);
        WriteBoundary(Stream, false);
        EncodeHeader(144, Stream);
        EncodeText(Stream);
        WriteBoundary(Stream, false);
        EncodeHeader(272, Stream);
        EncodeReport(Stream);
        WriteBoundary(Stream, true);
        DoStepStart(TSBASMessageProcessingStep.mpsSigning, true);
        // After the inner closing boundary, size is the signed byte count, and rewinding to start
        // lets Sign work on exactly those bytes.
        long size = Stream.Position - start;
        Stream.Position = start;
        FSignature.Sign(Stream, size);
        FSignature.WriteBoundary(Stream, false);
        EncodeHeader(512, Stream);
        FSignature.Encode(Stream);
        FSignature.WriteBoundary(Stream, true);
      }
      else
      {
        DoStepStart(TSBASMessageProcessingStep.mpsEncoding, false);
        // 65 is 1|64, so date, ID, subject and the multipart/report type share one top-level
        // header.
        EncodeHeader(65, Stream);
        WriteBoundary(Stream, false);
        EncodeHeader(128, Stream);
        EncodeText(Stream);
        WriteBoundary(Stream, false);
        EncodeHeader(256, Stream);
        EncodeReport(Stream);
        WriteBoundary(Stream, true);
      }
    }

    /// <summary>
    /// FileMode.Create replaces any existing file, and ReadWrite access is requested because the
    /// signed path rewinds the stream during Save. An open failure becomes error 9986.
    /// </summary>
    public void Save(string FileName)
    {
      System.IO.FileStream fileStream;
      try
      {
        fileStream = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
      }
      catch (System.Exception)
      {
        throw new EElASMessageError(String.Format("Cannot open output file: {0}", FileName), 9986, 0);
      }

      try
      {
        Save((System.IO.Stream)fileStream);
      }
      finally
      {
        object temp = fileStream;
        SBUtils.__Global.FreeAndNil(ref temp);
      }
    }

    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    public class MetaClass : System.MarshalByRefObject
    {

      protected internal MetaClass()
      {
      }


      public static MetaClass Instance
      {
        get
        {
          return instance;
        }

      }

      internal static readonly MetaClass instance = new MetaClass();


      public virtual System.Type ActualType
      {
        get
        {
          return typeof(TElASReceipt);
        }

      }


      public virtual object @new()
      {
        throw new System.Exception("Abstract Class");
      }
    }



    /// <summary>
    /// Each event stores its handlers in the matching F-field with Delegate.Combine, so several
    /// handlers can subscribe, and the Do methods invoke them. OnError handlers can suppress
    /// non-critical errors through Ignore.
    /// </summary>
    protected internal virtual event TSBASReceiptErrorEvent OnError
    {
      add
      {
        FOnError = (TSBASReceiptErrorEvent)(Delegate.Combine(FOnError, value) as TSBASReceiptErrorEvent);
      }

      remove {
        FOnError = (TSBASReceiptErrorEvent)(Delegate.Remove(FOnError, value) as TSBASReceiptErrorEvent);}
    }

    /// <summary>
    /// Raised at the end of AssembleHeader, after the signature has added its fields.
    /// </summary>
    protected internal virtual event TSBASHeaderEvent OnHeaderAssembled
    {
      add
      {
        FOnHeaderAssembled = (TSBASHeaderEvent)(Delegate.Combine(FOnHeaderAssembled, value) as TSBASHeaderEvent);
      }

      remove {
        FOnHeaderAssembled = (TSBASHeaderEvent)(Delegate.Remove(FOnHeaderAssembled, value) as TSBASHeaderEvent);}
    }

    /// <summary>
    /// Raised by Load after each header is read, with the scopes as DisassembleHeader left them,
    /// which may include the added bit 64.
    /// </summary>
    protected internal virtual event TSBASHeaderEvent OnHeaderParsed
    {
      add
      {
        FOnHeaderParsed = (TSBASHeaderEvent)(Delegate.Combine(FOnHeaderParsed, value) as TSBASHeaderEvent);
      }

      remove {
        FOnHeaderParsed = (TSBASHeaderEvent)(Delegate.Remove(FOnHeaderParsed, value) as TSBASHeaderEvent);}
    }

    protected internal virtual event TSBASMessageSignEvent OnSign
    {
      add
      {
        FOnSign = (TSBASMessageSignEvent)(Delegate.Combine(FOnSign, value) as TSBASMessageSignEvent);
      }

      remove {
        FOnSign = (TSBASMessageSignEvent)(Delegate.Remove(FOnSign, value) as TSBASMessageSignEvent);}
    }

    protected internal virtual event TSBASMessageSignEvent OnSigning
    {
      add
      {
        FOnSigning = (TSBASMessageSignEvent)(Delegate.Combine(FOnSigning, value) as TSBASMessageSignEvent);
      }

      remove {
        FOnSigning = (TSBASMessageSignEvent)(Delegate.Remove(FOnSigning, value) as TSBASMessageSignEvent);}
    }

    /// <summary>
    /// Raised at the decoding-data, decoding-signature, encoding and signing steps; only the
    /// signing step passes ProgressAvailable as true.
    /// </summary>
    protected internal virtual event TSBASProcessingStepStart OnStepStart
    {
      add
      {
        FOnStepStart = (TSBASProcessingStepStart)(Delegate.Combine(FOnStepStart, value) as TSBASProcessingStepStart);
      }

      remove {
        FOnStepStart = (TSBASProcessingStepStart)(Delegate.Remove(FOnStepStart, value) as TSBASProcessingStepStart);}
    }

    protected internal virtual event TSBASMessageVerifyEvent OnVerify
    {
      add
      {
        FOnVerify = (TSBASMessageVerifyEvent)(Delegate.Combine(FOnVerify, value) as TSBASMessageVerifyEvent);
      }

      remove {
        FOnVerify = (TSBASMessageVerifyEvent)(Delegate.Remove(FOnVerify, value) as TSBASMessageVerifyEvent);}
    }

    protected internal virtual event TSBASMessageVerifyEvent OnVerifyIDs
    {
      add
      {
        FOnVerifyIDs = (TSBASMessageVerifyEvent)(Delegate.Combine(FOnVerifyIDs, value) as TSBASMessageVerifyEvent);
      }

      remove {
        FOnVerifyIDs = (TSBASMessageVerifyEvent)(Delegate.Remove(FOnVerifyIDs, value) as TSBASMessageVerifyEvent);}
    }

    protected internal virtual event TSBASMessageVerifyEvent OnVerifying
    {
      add
      {
        FOnVerifying = (TSBASMessageVerifyEvent)(Delegate.Combine(FOnVerifying, value) as TSBASMessageVerifyEvent);
      }

      remove {
        FOnVerifying = (TSBASMessageVerifyEvent)(Delegate.Remove(FOnVerifying, value) as TSBASMessageVerifyEvent);}
    }

    [DefaultValue(TSBASDispositionActionMode.damAutomatic)]
    [Description("Specifies action mode for receipt.")]
    protected internal virtual TSBASDispositionActionMode ActionMode
    {
      get
      {
        return FActionMode;
      }

      set {
        FActionMode = value;
      }
    }

    /// <summary>
    /// The default DateTime value counts as unset and is replaced by the current time when saving.
    /// </summary>
    [Description("Specifies the date and time when the receipt is created. If not specified, current date and time is used.")]
    protected internal virtual System.DateTime Date
    {
      get
      {
        return FDate;
      }

      set {
        FDate = value;
      }
    }

    [Description("Specifies if detailed information about message errors should be written to the receipt.")]
    [DefaultValue(true)]
    protected internal virtual bool DetailedErrors
    {
      get
      {
        return FDetailedErrors;
      }

      set {
        FDetailedErrors = value;
      }
    }

    /// <summary>
    /// Read-only reference: entries, Status and Modifier are changed through the list itself.
    /// </summary>
    protected internal virtual TElASMessageErrorList Errors
    {
      get
      {
        return FErrors;
      }

    }

    [Description("Specifies the final recipient of the original message.")]
    [DefaultValue("")]
    protected internal virtual string FinalRecipient
    {
      get
      {
        return FFinalRecipient;
      }

      set {
        FFinalRecipient = value;
      }
    }

    [Description("Specifies MDN gateway")]
    [DefaultValue("")]
    protected internal virtual string MDNGateway
    {
      get
      {
        return FMDNGateway;
      }

      set {
        FMDNGateway = value;
      }
    }

    /// <summary>
    /// When empty at save time, ValidateSettings stores a generated ID here.
    /// </summary>
    [DefaultValue("")]
    [Description("Specifies a unique ID for the receipt. If not specified, it's to be generated automatically when saving the receipt.")]
    protected internal virtual string MessageID
    {
      get
      {
        return FMessageID;
      }

      set {
        FMessageID = value;
      }
    }

    [DefaultValue("")]
    [Description("Specifies the ID of the message which the receipt is concerned to.")]
    protected internal virtual string OriginalMessageID
    {
      get
      {
        return FOriginalMessageID;
      }

      set {
        FOriginalMessageID = value;
      }
    }

    [DefaultValue("")]
    [Description("Specifies the original recipient of the message.")]
    protected internal virtual string OriginalRecipient
    {
      get
      {
        return FOriginalRecipient;
      }

      set {
        FOriginalRecipient = value;
      }
    }

    /// <summary>
    /// The setter stores the given array itself; a null or empty array leaves Received-Content-MIC
    /// out of the report.
    /// </summary>
    protected internal virtual byte[] ReceivedContentDigest
    {
      get
      {
        return FReceivedContentDigest;
      }

      set {
        FReceivedContentDigest = value;
      }
    }

    [DefaultValue(TSBASSignatureDigestAlgorithm.sdaSHA1)]
    protected internal virtual TSBASSignatureDigestAlgorithm ReceivedContentDigestAlgorithm
    {
      get
      {
        return FReceivedContentDigestAlgorithm;
      }

      set {
        FReceivedContentDigestAlgorithm = value;
      }
    }

    /// <summary>
    /// Empty at save time becomes us-ascii; under cmMessageDefined a load can overwrite it with the
    /// charset from the headers.
    /// </summary>
    [Description("Specifies the charset to be used when saving the computer-readable part of the receipt.")]
    [DefaultValue("")]
    protected internal virtual string ReportCharset
    {
      get
      {
        return FReportCharset;
      }

      set {
        FReportCharset = value;
      }
    }

    /// <summary>
    /// Decides whether Load and Clear may replace ReportCharset, as described for
    /// FReportCharsetMode.
    /// </summary>
    [DefaultValue(TSBASCharsetMode.cmMessageDefined)]
    [Description("Specifies if the receipt charset should be ignored when loading a receipt.")]
    protected internal virtual TSBASCharsetMode ReportCharsetMode
    {
      get
      {
        return FReportCharsetMode;
      }

      set {
        FReportCharsetMode = value;
      }
    }

    /// <summary>
    /// hteAuto is replaced by 8bit when saving; on load the part's Content-Transfer-Encoding sets
    /// it.
    /// </summary>
    [DefaultValue(TSBASHeaderTransferEncoding.hteAuto)]
    [Description("Specifies the encoding to be used when saving the computer-readable part of the receipt.")]
    protected internal virtual TSBASHeaderTransferEncoding ReportEncoding
    {
      get
      {
        return FReportEncoding;
      }

      set {
        FReportEncoding = value;
      }
    }

    [DefaultValue("")]
    [Description("Specifies software title and version which has generated the receipt.")]
    protected internal virtual string ReportingUA
    {
      get
      {
        return FReportingUA;
      }

      set {
        FReportingUA = value;
      }
    }

    [Description("Specifies the sending mode for the receipt.")]
    [DefaultValue(TSBASDispositionSendingMode.dsmSentAutomatically)]
    protected internal virtual TSBASDispositionSendingMode SendingMode
    {
      get
      {
        return FSendingMode;
      }

      set {
        FSendingMode = value;
      }
    }

    /// <summary>
    /// Sorting happens during save and reorders Errors itself.
    /// </summary>
    [Description("Specifies if the message errors should be sorted by type before saving the receipt.")]
    [DefaultValue(false)]
    protected internal virtual bool SortErrors
    {
      get
      {
        return FSortErrors;
      }

      set {
        FSortErrors = value;
      }
    }

    [DefaultValue("")]
    [Description("Specifies subject line for the receipt.")]
    protected internal virtual string Subject
    {
      get
      {
        return FSubject;
      }

      set {
        FSubject = value;
      }
    }

    /// <summary>
    /// Load fills this from the decoded text part; Save converts it to TextCharset and encodes it
    /// with TextEncoding.
    /// </summary>
    [Description("Specifies human-readable information about the original message parsing and processing.")]
    [DefaultValue("")]
    protected internal virtual string Text
    {
      get
      {
        return FText;
      }

      set {
        FText = value;
      }
    }

    [DefaultValue("")]
    [Description("Specifies the charset to be used when saving the human-readable part of the receipt.")]
    protected internal virtual string TextCharset
    {
      get
      {
        return FTextCharset;
      }

      set {
        FTextCharset = value;
      }
    }

    /// <summary>
    /// Besides guarding TextCharset, cmUserDefined makes the parsers use TextCharset instead of the
    /// message's own charset.
    /// </summary>
    [DefaultValue(TSBASCharsetMode.cmMessageDefined)]
    [Description("Specifies if the receipt charset should be ignored when loading a receipt.")]
    protected internal virtual TSBASCharsetMode TextCharsetMode
    {
      get
      {
        return FTextCharsetMode;
      }

      set {
        FTextCharsetMode = value;
      }
    }

    [Description("Specifies content type of the human-readable part of the receipt.")]
    [DefaultValue("")]
    protected internal virtual string TextContentType
    {
      get
      {
        return FTextContentType;
      }

      set {
        FTextContentType = value;
      }
    }

    /// <summary>
    /// Used for the human-readable text part by EncodeText and DecodeText; hteAuto becomes 8bit on
    /// save.
    /// </summary>
    [DefaultValue(TSBASHeaderTransferEncoding.hteAuto)]
    [Description("Specifies the encoding to be used when saving the computer-readable part of the receipt.")]
    protected internal virtual TSBASHeaderTransferEncoding TextEncoding
    {
      get
      {
        return FTextEncoding;
      }

      set {
        FTextEncoding = value;}
    }



  }


}
