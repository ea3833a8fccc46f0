/*
 * Maps nullable values onto editor controls: a null or DateTime.MinValue date clears a DateEdit
 * and reads back as null, and a nullable int is written as text and parsed back.
 */
using System;

using System.Windows;
using DevExpress.XtraEditors;

namespace DevExpress.XtraEditors
{
    public static class DateEditExtension
    {
        public static void SetDateTime(this DateEdit ctr, DateTime? date)
        {
            // A date equal to DateTime.MinValue is handled like null.
            if (date.HasValue && date.Value > DateTime.MinValue)
                ctr.DateTime = date.Value;
            else
            {
                ctr.DateTime = DateTime.MinValue;
                // The text is cleared as well, so the editor shows nothing instead of the MinValue
                // date.
                ctr.Text = string.Empty;
            }
        }

        public static DateTime? GetDateTime(this DateEdit ctr)
        {
            // MinValue is the empty marker written by SetDateTime, so it reads back as null.
            if (ctr.DateTime == DateTime.MinValue)
                return null;

            return ctr.DateTime;
        }

        public static void SetNullableInt(this TextEdit ctr, int? value)
        {
            if (value.HasValue)
                ctr.Text = value.Value.ToString();
            else
                ctr.Text = string.Empty;
        }

        public static int? GetNullableInt(this TextEdit ctr)
        {
            if (string.IsNullOrEmpty(ctr.Text))
            {
                return null;
            }
            int x = -1;
            // TryParse sets x to 0 when the text is no number, so its result has to be checked.
            if (!Int32.TryParse(ctr.Text, out x))
                return null;

            // -1 is also read as null, so an entered -1 cannot be told apart from empty text.
            if (x == -1)
                return null;

            return x;
        }
    }
}
