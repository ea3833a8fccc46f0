/*
 * Holds one unit number with its prefix, postfix, superscript text and bold flag, and writes them
 * to the builder. Execute sets Font.Bold before writing when IsNumberBold is true and clears it
 * afterwards. The number is written as one string, or in pieces when a superscript must be raised.
 * The instance writes through the builder it was given, so its output lands at that builder's
 * current position.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common.Enums;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.RedactionUnits
{
    public class RedactionElementUnitNumber
    {
        private DocumentElementBuilder builder;
        public RedactionElementUnitNumber(DocumentElementBuilder builder,string number, string prefix, string postfix,bool tabAfterPostfix)
        {
            ElementNumber = number;
            this.builder = builder;
            this.Prefix = prefix;
            this.Postfix = postfix;
            this.TabAfterPostix = tabAfterPostfix;
        }

        public bool IsNumberBold { get; set; }

        public bool HasNumber {  get { return string.IsNullOrEmpty(ElementNumber); } }    

        public string ElementNumber { get;set;}

        public string SuperScriptText { get; set; }

        public bool HasSuperscript { get; set; }

        public string Prefix { get; set; }
        public string Postfix { get; set; }

        public bool TabAfterPostix { get; set; }


        /// <summary>
        /// Appends one separator after the postfix: a non-breaking space, or a tab when
        /// TabAfterPostix is set. Postfix ")" gives ")" plus the separator, and an empty Postfix
        /// gives the separator alone. A Postfix already equal to the separator is returned
        /// unchanged, so it is not doubled. A null Postfix is not equal to string.Empty, so it
        /// concatenates as empty and also yields just the separator.
        /// </summary>
        private string getPostfixWithSpace
        {
            get {

                var spaceUnbreakable = '\u00A0';

                if(TabAfterPostix)
                {
                    spaceUnbreakable = '\t';
                }

                if (Postfix != string.Empty)
                {
                    if (Postfix != spaceUnbreakable.ToString())
                    {
                        return Postfix +  spaceUnbreakable;
                    }
                    else
                    {
                        return Postfix;
                    }
                    
                }

                return spaceUnbreakable.ToString();
            }
        }

        /// <summary>
        /// A non-empty prefix is followed by an ordinary space, so "X" becomes "X ".
        /// </summary>
        private string getPrefixWithSpace
        {
            get
            {
                if (Prefix != string.Empty)
                {
                    return $"{Prefix} ";
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Example: prefix "", number "5", postfix ")" and no tab give "5)" followed by a
        /// non-breaking space.
        /// </summary>
        internal string GetTextNoSuperText()
        {
            return $"{getPrefixWithSpace}{ElementNumber}{getPostfixWithSpace}";
        }

        public void Execute()
        {
            SetFormatingBeforExecute();
            // This path writes the same pieces as GetTextNoSuperText, but as separate Write calls.
            // That way only SuperScriptText is raised, and Superscript is reset before the postfix
            // is written.
            if (HasSuperscript)
            {
                builder.Write(getPrefixWithSpace);
                builder.Write(ElementNumber);
                builder.Font.Superscript = true;
                builder.Write(SuperScriptText);
                builder.Font.Superscript = false;
                builder.Write(getPostfixWithSpace);
            }else
            {                
                var text = GetTextNoSuperText();
                builder.Write(text);
            }

            SetFormatingAfterExecute();
        }

        private void SetFormatingBeforExecute()
        {
            if (IsNumberBold)
                builder.Font.Bold = true;

        }
        private void SetFormatingAfterExecute()
        {
            if (IsNumberBold)
                builder.Font.Bold = false;
        }
    }
}
