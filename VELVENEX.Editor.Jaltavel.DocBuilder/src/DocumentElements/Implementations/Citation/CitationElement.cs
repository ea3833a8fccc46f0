/*
 * Renders a "cytowanie" element between a „ opening mark and a ” closing mark, then writes the
 * punctuation that follows it. During Execute it registers itself as the builder's
 * CurrentCitationElement. Afterwards it clears that entry and stores its parent and the last
 * paragraph style in KeepCititonStyle. The trailing punctuation depends on the
 * AddCharacterAfterCitation plugin setting. With the setting on, it is chosen from the element
 * that follows the parent or the grandparent. With it off, a period is written unless a text node
 * follows. GetChangeType classifies the citation by the element it sits in.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using VELVENEX.Editor.Jaltavel.DocBuilder.Common.Enums;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Citation
{
	[ElementName("cytowanie")]
	public class CitationElement : DocumentElement
	{
		public XElement XmlElementInCitation;

		public CitationElement(XElement element, DocumentElementBuilder builder)
			: base("cytowanie", element, builder)
		{
		}

		/// <summary>
		/// Checked in order: a parent named "punkt" or "ustep", or one that is a PointElement,
		/// gives CitationByPoint. "litera" gives CitationByLetter and "tiret" gives
		/// CitationByTiret. Anything else gives OtherType.
		/// </summary>
		public CitationElementType GetChangeType()
		{
			string parentName = this.Parent.XmlElement.Name.LocalName;
			if (parentName == "punkt"
				|| parentName == "ustep"
				|| this.Parent is PointElement)
			{
				return CitationElementType.CitationByPoint;
			}

			if (parentName == "litera")
			{
				return CitationElementType.CitationByLetter;
			}

			if (parentName == "tiret")
			{
				return CitationElementType.CitationByTiret;
			}

			return CitationElementType.OtherType;
		}

		public override JaltavelStyles GetStyle()
		{
			return JaltavelStyles.NONE;
		}
		public XElement LastTextElementInCitation { get; set; }

		public override DocumentElement Execute()
		{
			this.BeforeStartExecutinElement();

			// Only a citation with child elements gets its own paragraph and the opening mark.
			if (this.XmlElement.HasElements)
			{
				this.Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
				this.Builder.Write("„");
			}

			this.ExecuteNodes();
			var currentPragraph = this.Builder.CurrentParagraph;
			// If execution ended in an empty paragraph, the previous paragraph is checked for a
			// closing mark instead.
			if (this.Builder.CurrentParagraph.Runs.Count == 0)
			{
				var previousSibling = this.Builder.CurrentParagraph.PreviousSibling;
				if (previousSibling.IsNotNull() && previousSibling is Aspose.Words.Paragraph)
				{
					currentPragraph = previousSibling as Aspose.Words.Paragraph;
				}
			}

			// The trailing hard space is removed first so that the end of the last run can be
			// tested.
			this.RemoveLastHardSpace(currentPragraph);
			if (currentPragraph.Runs.Count > 0)
			{
				// A closing mark is written unless the last run, after trimming, already ends with
				// ” or with a straight quote. An empty paragraph always gets one.
				if (!(currentPragraph.Runs[currentPragraph.Runs.Count - 1].Text.Trim().EndsWith("”")
					|| currentPragraph.Runs[currentPragraph.Runs.Count - 1].Text.Trim().EndsWith("\"")))
				{
					this.Builder.Write("”");
				}
			}
			else
			{
				this.Builder.Write("”");
			}

			if (this.Builder.PluginConfig.AddCharacterAfterCitation && this.XmlElement.Parent.IsNotNull())
			{
				var nextNode_E = this.XmlElement.Parent.NextNode;
				if (nextNode_E.IsNotNull())
				{
					var e = nextNode_E as XElement;
					this.AddCharacterAfterCitation(currentPragraph, e);
				}
				else
				{
					// When the parent has no following node, the node after the grandparent
					// decides the punctuation. If there is none, a period is written.
					if (this.XmlElement.Parent.Parent.IsNotNull() && this.XmlElement.Parent.Parent.NextNode.IsNotNull())
					{
						// A following text node is not an XElement, so this gives null and
						// AddCharacterAfterCitation writes nothing.
						var e = this.XmlElement.Parent.Parent.NextNode as XElement;
						this.AddCharacterAfterCitation(currentPragraph, e);
					}
					else
					{
						this.Builder.Write(".");
					}
				}
			}
			else
			{
				// Without the setting, a period is written when the citation is the last node or
				// is followed by an element. Nothing is written when a text node follows.
				var nextNode_0 = this.XmlElement.NextNode;
				if (nextNode_0 == null)
				{
					this.Builder.Write(".");
				}
				else if (nextNode_0 is XText == false)
				{
					this.Builder.Write(".");
				}
			}

			this.OnEndExecute();
			return this;
		}

		/// <summary>
		/// Maps the next element's name to punctuation: "artykul", "paragraf", "ustep" and
		/// "podpisy" give ".", "punkt" gives ";", and any other name gives ",". A null element
		/// gives nothing.
		/// </summary>
		private void AddCharacterAfterCitation(Aspose.Words.Paragraph currentParagraph, XElement nextElement)
		{
			if (nextElement.IsNotNull())
			{
				string nextElementName = nextElement.Name.LocalName;
				if (nextElementName == "artykul"
			   || nextElementName == "paragraf"
			   || nextElementName == "ustep")
				{
					this.Builder.Write(".");
				}
				else if (nextElementName == "punkt")
				{
					this.Builder.Write(";");
				}
				else if (nextElementName == "podpisy")
				{
					this.Builder.Write(".");
				}
				else
				{
					this.Builder.Write(",");
				}
			}
		}

		protected override void BeforeStartExecutinElement()
		{
			this.Builder.CurrentCitationElement = this;
		}

		protected override void OnEndExecute()
		{
			this.Builder.CurrentCitationElement = null;
			this.Builder.KeepCititonStyle = new KeepCitationStyleInCitationContainer()
			{
				DocumentElement = this.Parent,
				CitationElementStyle = this.Builder.CurrentParagraph.ParagraphFormat.Style
			};
		}

		public override bool AddNewParagraph()
		{
			return false;
		}
	}

	/// <summary>
	/// Carries the citation's parent element and the paragraph style that was current when the
	/// citation ended.
	/// </summary>
	public class KeepCitationStyleInCitationContainer
	{
		public DocumentElement DocumentElement { get; set; }
		public Aspose.Words.Style CitationElementStyle { get; set; }
	}
}
