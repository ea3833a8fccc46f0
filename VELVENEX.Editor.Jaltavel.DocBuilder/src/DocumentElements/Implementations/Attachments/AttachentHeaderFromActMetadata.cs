/*
 * Builds the text lines of an attachment header from act metadata: a line naming the attachment
 * and the act, the genitive name of the first author, and the act date. The constructor stores the
 * metadata, whether this is the only attachment, and the attachment number. The private properties
 * add a " Nr x" part only when it applies. Callers check HasLegislativeBody and HasActDate before
 * asking for the matching text.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System;
using System.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Attachments
{
	public class AttachentHeaderFromActMetadata : IAttachmentHeaderHelper
	{

		private IJaltavelLegalActMetadata metiricData;
		private bool isSingleAttachment;
		private string attachmentNumber;

		public AttachentHeaderFromActMetadata(IJaltavelLegalActMetadata _metiricData, bool isSingleAttachment, string attachmentNumber)
		{
			this.metiricData = _metiricData;
			this.attachmentNumber = attachmentNumber;
			this.isSingleAttachment = isSingleAttachment;
		}

		public string GetAttachmentNumberActType()
		{
			// With attachment number "2", act type "X" and act number "15" this gives "Załącznik
			// Nr 2 do X Nr 15". For a single attachment of an unnumbered act it gives "Załącznik
			// do X".
			return string.Format("Załącznik{0} do {1} {2}", this.GetAttachmentNumber, this.metiricData.TypeGenetive, this.GetActNumber);
		}

		public string GetLegislativeBodyText()
		{
			// Only the first author is used. An empty Authors sequence yields an empty string.
			var legislativeBody = this.metiricData.Authors.FirstOrDefault();
			if (legislativeBody != null)
			{
				return legislativeBody.NameGenetive;
			}

			return string.Empty;
		}

		private string GetAttachmentNumber
		{
			get
			{
				if (isSingleAttachment)
				{
					return string.Empty;
				}
				else
				{
					return string.Format(" Nr {0}", attachmentNumber);
				}
			}
		}
		private string GetActNumber
		{
			get
			{
				if (!string.IsNullOrEmpty(metiricData.Number))
				{
					return string.Format(" Nr {0}", metiricData.Number);
				}
				return string.Empty;
			}
		}

		public string GetDateText()
		{
			if (HasActDate)
			{
				return metiricData.Date.Date.GetDateName();
			}
			return string.Empty;
		}

		public bool HasActDate
		{
			get
			{
				// DateTime.MinValue marks an act with no date, so GetDateText returns an empty
				// string for it.
				return metiricData.Date != DateTime.MinValue;
			}
		}

		public bool HasLegislativeBody
		{
			get
			{
				return metiricData.Authors.FirstOrDefault() != null;
			}
		}
	}
}
