namespace Solmeren.Common.LegalActXml
{
    /// <summary>
    /// Helper class to circumvent DateTime xml serialization problem of XmlSerializer class. Use XmlDateTime class everywhere.
    /// </summary>
    public class XmlDateTime
    {
        /// <summary>
        /// The xml formated string.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// .NET System.DateTime type representation of the value.
        /// </summary>
        public System.DateTime Date { get; private set; }

        /// <summary>
        /// Default constructor. Date is set to System.DateTime.MinValue.
        /// </summary>
        public XmlDateTime() : this(System.DateTime.MinValue) {}

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlDateTime"/> class.
        /// </summary>
        /// <param name="xmlDateTimeString">String representing the date and time in xml format (eg. 2006-09-12T13:45:15Z or 2006-09-12T15:45:15+01:00).</param>
        public XmlDateTime(string xmlDateTimeString)
	    {
		    // Any failure, including a null string, leaves Date at MinValue.
		    try
            {
			    // This path and the date-only one below leave Value null.
			    if (xmlDateTimeString == "1-01-01")
                {
				    Date = System.DateTime.MinValue;
			    }
                else if (xmlDateTimeString.Length == 10)
                {
				    // Ten characters means a date only, e.g. 2006-09-12, parsed with the current
				    // culture.
				    Date = System.Convert.ToDateTime(xmlDateTimeString);
			    }
                else
                {
				    // Only a +01:00 offset is rewritten to Z; Value keeps the rewritten text.
				    Value = xmlDateTimeString.Replace("+01:00", "Z");
				    System.DateTime dateTime = System.Convert.ToDateTime(Value);
				    // Parsing a Z string yields local time, so this converts back: 13:45:15Z gives
				    // Date 13:45:15 UTC.
				    Date = dateTime.ToUniversalTime();
			    }
		    }
		    catch
            {
			    Date = System.DateTime.MinValue;
		    }
	    }

	    /// <summary>
        /// Initializes a new instance of the <see cref="XmlDateTime"/> class.
	    /// </summary>
	    /// <param name="dateTime">Date time, eg. System.DateTime.Now or DateTime.Now.</param>
	    public XmlDateTime(System.DateTime dateTime)
	    {
		    try
            {
			    System.DateTime timeInZuluZone = dateTime;
			    // The date is written as given, with no Kind conversion. The year is unpadded, so
			    // MinValue gives 1-01-01T00:00:00Z.
			    Value = string.Format("{0}-{1}-{2}T{3}:{4}:{5}Z",
                    timeInZuluZone.Year,
                    timeInZuluZone.Month < 10 ? "0" + timeInZuluZone.Month : timeInZuluZone.Month.ToString(),
                    timeInZuluZone.Day < 10 ? "0" + timeInZuluZone.Day : timeInZuluZone.Day.ToString(),
                    timeInZuluZone.Hour < 10 ? "0" + timeInZuluZone.Hour : timeInZuluZone.Hour.ToString(),
                    timeInZuluZone.Minute < 10 ? "0" + timeInZuluZone.Minute : timeInZuluZone.Minute.ToString(),
                    timeInZuluZone.Second < 10 ? "0" + timeInZuluZone.Second : timeInZuluZone.Second.ToString());
			    Date = timeInZuluZone;
		    }
		    catch
            {
			    Date = System.DateTime.MinValue;
		    }
	    }

	    /// <summary>
        /// Initializes a new instance of the <see cref="XmlDateTime"/> class, with toUniversalTime
        /// first converting the date to UTC.
	    /// </summary>
	    public XmlDateTime(System.DateTime dateTime, bool toUniversalTime)
	        : this(toUniversalTime ? dateTime.ToUniversalTime() : dateTime)
	    {
	    }
    }
}
