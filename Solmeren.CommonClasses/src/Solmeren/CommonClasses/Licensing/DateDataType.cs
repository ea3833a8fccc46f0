using System;

namespace Solmeren.CommonClasses.Licensing {
    /// <summary>
    /// A date element, kept as its six digits YYMMDD (DateTime.ToDate) and read out in pieces;
    /// LicenseKey.GetDateElement joins the pieces and reads them back with string.ToDate.
    /// </summary>
    class DateDataType : DataType {
        string value;

        public DateDataType(bool useBytes, bool useBase10, DateTime value)
            : base(useBytes, useBase10) {
            this.value = value.ToDate();
        }

        public override bool CheckElementSize(int size) {
            return value.Length == size;
        }

        public override string ToString(int length) {
            string part = value.Substring(CurrentPosition, length);
            CurrentPosition += length;
            return part;
        }
    }
}
