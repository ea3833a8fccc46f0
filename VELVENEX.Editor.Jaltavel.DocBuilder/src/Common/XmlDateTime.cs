/*
 * Holds a date together with its XML text form, built either by parsing a string or by formatting
 * a DateTime. A failed parse sets Date to DateTime.MinValue.
 */
using System;
using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.Common
{
	internal class XmlDateTime
	{
		public string Value { get; private set; }
		public DateTime Date { get; private set; }
		public XmlDateTime() : this(DateTime.MinValue) { }

		public XmlDateTime(string xmlDateTimeString)
		{
			try
			{
				// This literal maps straight to MinValue. Value stays null on this path and on the
				// plain-parse path.
				if (xmlDateTimeString == "1-01-01")
				{
					Date = DateTime.MinValue;
				}
				else if (xmlDateTimeString.ContainsInTable(false, "+01:00", "Z"))
				{
					// The "+01:00" suffix is rewritten to "Z" before parsing, and the result is
					// converted to universal time.
					Value = xmlDateTimeString.Replace("+01:00", "Z");
					DateTime dateLocal = Convert.ToDateTime(Value);
					Date = dateLocal.ToUniversalTime();
				}
				else
				{
					Date = Convert.ToDateTime(xmlDateTimeString);
				}
			}
			catch
			{
				Date = DateTime.MinValue;
			}
		}

		public XmlDateTime(DateTime dateTime)
		{
			try
			{
				DateTime dt = dateTime;
				// Month, day and time parts are padded to two digits and "Z" is added; the year is
				// not padded.
				Value = $"{dt.Year}-{(dt.Month < 10 ? "0" + dt.Month.ToString() : dt.Month.ToString())}-{(dt.Day < 10 ? "0" + dt.Day.ToString() : dt.Day.ToString())}T{(dt.Hour < 10 ? "0" + dt.Hour.ToString() : dt.Hour.ToString())}:{(dt.Minute < 10 ? "0" + dt.Minute.ToString() : dt.Minute.ToString())}:{(dt.Second < 10 ? "0" + dt.Second.ToString() : dt.Second.ToString())}Z";
				Date = dt;
			}
			catch
			{
				Date = DateTime.MinValue;
			}
		}
	}
}
