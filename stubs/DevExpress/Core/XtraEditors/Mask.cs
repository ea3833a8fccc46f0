// Stand-in for DevExpress (written for this project): input masks of DevExpress.XtraEditors.Mask (kept as settings; RegEx/Numeric masks checked on input).
using System;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, TimeSpan }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public AutoCompleteType AutoComplete { get; set; }
        public CultureInfo Culture { get; set; }
        public void Assign(MaskProperties m) { MaskType = m.MaskType; EditMask = m.EditMask; UseMaskAsDisplayFormat = m.UseMaskAsDisplayFormat; IgnoreMaskBlank = m.IgnoreMaskBlank; }

        /// <summary>Whether the text (whole) fits the mask; masks other than RegEx/Numeric accept anything.</summary>
        public bool IsMatch(string text)
        {
            if (string.IsNullOrEmpty(text)) return IgnoreMaskBlank;
            switch (MaskType)
            {
                case MaskType.RegEx:
                    try { return System.Text.RegularExpressions.Regex.IsMatch(text, "^(?:" + EditMask + ")$"); } catch (ArgumentException) { return true; }
                case MaskType.Numeric:
                    return decimal.TryParse(text, NumberStyles.Any, Culture ?? CultureInfo.CurrentCulture, out _);
                default: return true;
            }
        }
    }
}
