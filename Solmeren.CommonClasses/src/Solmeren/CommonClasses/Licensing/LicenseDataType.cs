/*
 * Fits numeric values into fixed-width slots of a license template. DataType counts how often a
 * template character occurs and asks the subclass whether the value fits that width.
 * StringDataType checks the fit, stores the value zero-padded, and then hands it out in
 * consecutive slices through ToString(length), using CurrentPosition as a read cursor. The calls
 * must come in order: Setup resets the cursor, CheckElement prepares the padded value, and only
 * then can ToString be used.
 */
using System;
using System.Text;

namespace Solmeren.CommonClasses.Licensing {
    abstract class DataType {
        public int CurrentPosition { get; protected set; }

        public abstract bool CheckElementSize(int size);

        public abstract string ToString(int length);

        protected bool UseBytes { get; private set; }
        protected bool UseBase10 { get; private set; }

        public DataType(bool useBytes, bool useBase10) {
            UseBytes = useBytes;
            UseBase10 = useBase10;
        }

        /// <summary>
        /// Wywoływana jako pierwsza metoda klasy
        /// </summary>
        public void Setup() {
            CurrentPosition = 0;
        }

        /// <summary>
        /// The width is the number of occurrences of index anywhere in the template, not a
        /// contiguous run; a character absent from the template skips the check.
        /// </summary>
        public void CheckElement(string licenseTemplate, char index) {
            int count = 0;
            for (int i = 0; i < licenseTemplate.Length; i++) {
                var temp = licenseTemplate.Substring(i, 1);
                if (temp == index.ToString()) {
                    count++;
                }
            }
            if (count != 0) {
                if (CheckElementSize(count) == false) {
                    throw new ApplicationException("Trzeba podać element o wielkości odpowiadajacej elementowi ze wzorca!");
                }
            }
        }
    }

    class StringDataType : DataType {
        string value;
        string stringValue;

        public StringDataType(bool useBytes, bool useBase10, string value)
            : base(useBytes, useBase10) {
            this.value = value;
        }

        public override bool CheckElementSize(int size) {
            try {
                int bases = 10;
                if (UseBase10 == false) {
                    bases = 16;
                }
                // Parses in base 10, or in base 16 when UseBase10 is false; any failure in this
                // block is rethrown as an ApplicationException carrying the original message.
                long converted = Convert.ToInt64(value, bases);
                // Digit estimate: 123 in base 10 gives a log of 2.09, rounded to 2, which equals
                // its truncation, so it counts as 3 digits. 99 gives 1.996, which rounds to 2 but
                // truncates to 1, so it stays at 2.
                var diggs = Math.Log(converted, bases);
                if (UseBase10 == false && UseBytes == false) {
                    // For hexadecimal without UseBytes the template width is divided by 4 before
                    // comparing.
                    size /= 4;
                }
                int diggsInt = (int)Math.Round(diggs);
                if (diggsInt == (int)diggs) {
                    diggsInt += 1;
                }
                if (diggsInt > size) {
                    return false;
                }
                // The stored text is the decimal form of the number, whatever the input base,
                // left-padded with zeros to size: 123 with a size of 5 becomes 00123.
                value = converted.ToString().PadLeft(size, '0');
                stringValue = value.ToString();
                return true;
            }
            catch (Exception ex) {
                throw new ApplicationException("Numer nie jest w poprawnym formacie!\r\n" + ex.Message);
            }
        }

        public override string ToString(int length) {
            int diffLength;
            // Reads the next length characters from the cursor as a decimal integer and moves the
            // cursor past them; 00123 with a length of 3 gives 1 and moves the cursor to 3.
            int tmp = int.Parse(stringValue.Substring(CurrentPosition, length));
            CurrentPosition += length;
            if (UseBase10) {
                diffLength = tmp.ToString("D").Length;
            }
            else {
                diffLength = tmp.ToString("X").Length;
                if (UseBytes == false) {
                    length /= 4;
                }
            }
            // Zeros are added so the output reaches the slot width, or a quarter of it for
            // hexadecimal without UseBytes; wider text is kept as is. The value 1 with a length of
            // 3 in base 10 gives 001.
            diffLength = length - diffLength;
            var sb = new StringBuilder();
            for (; diffLength > 0; diffLength--) {
                sb.Append("0");
            }
            if (UseBase10) {
                sb.Append(tmp.ToString("D"));
            }
            else {
                sb.Append(tmp.ToString("X"));
            }
            return sb.ToString();
        }
    }
}
