/*
 * Supplies the key digits for an integer element of LicenseKey. CheckElementSize decides whether
 * the value fits a field of the given size and, if it does, stores the value as a zero-padded
 * string. ToString(length) then hands that string out in consecutive slices, advancing
 * CurrentPosition, so one number can be spread over several template runs. ToString relies on
 * CheckElementSize having succeeded first, as that is the only place stringValue is assigned.
 */
using System;
using System.Text;

namespace Solmeren.CommonClasses.Licensing
{
    internal class NumberDataType : DataType
    {
        private int value;

        /// <summary>
        /// Value padded with leading zeros to the element size
        /// </summary>
        private string stringValue;

        public NumberDataType(bool useBytes, bool useBase10, int value) 
            : base(useBytes, useBase10)
        {
            this.value = value;
        }
        
        public override bool CheckElementSize(int size)
        {
            try
            {
                // convert input into valid value
                int deltaValue;
                if (UseBase10)
                    deltaValue = 10;
                else
                    deltaValue = 16;
                // When UseBase10 is off, the decimal text of value is reparsed in base 16, so 255
                // becomes 0x255, which is 597.
                int result = Convert.ToInt32(value.ToString(), deltaValue);

                // The logarithm in the chosen base gives the number of digits, less one.
                double currentPow = Math.Log(result, deltaValue);

                // check if space is enough
                if ((!UseBase10) && (!UseBytes))
                {
                    // In hex bit mode, size counts bits, four per digit.
                    size = size / 4;
                }

                // Round-then-compare yields the digit count. For 100, log is exactly 2, equal to
                // its truncation, so 3; for 99, log is 1.996, which rounds to 2 but truncates to
                // 1, so 2.
                int roundValue = (int)Math.Round(currentPow);
                if (roundValue == (int)currentPow)
                    roundValue++;

                if (roundValue > size)
                {
                    return false;
                }
                                    
                // pad to correct state
                this.value = result;
                // Example: value 42 with size 3 stores '042'.
                stringValue = value.ToString().PadLeft(size, '0');
                return true;
            }
            catch
            {
                // Any failure, including an unparsable value, is reported as a format error.
                throw new ApplicationException("Numer nie jest w poprawnym formacie!");
            }
        }

        /// <summary>
        /// Returns the next part of the value of the given length, padded with leading zeros
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public override string ToString(int length)
        {
            // Reads the next length characters of stringValue. With '042', ToString(2) parses '04'
            // as 4 and pads it back to '04'; a following ToString(1) returns '2'.
            int temp_length = int.Parse(stringValue.Substring(CurrentPosition, length));

            CurrentPosition = CurrentPosition + length;                       
            int number = 0;
            if (UseBase10)
                number = temp_length.ToString("D").Length;
            else
            {
                number = temp_length.ToString("X").Length;
                // In hex bit mode the padding width is length/4 digits.
                if (!UseBytes)
                    length = length / 4;
            }

            number = length - number;
            StringBuilder numberStringBuilder = new StringBuilder();
            for (; number > 0; number--)
            {
                numberStringBuilder.Append("0");
            }
            if (UseBase10)
                numberStringBuilder.Append(temp_length.ToString("D"));
            else
                numberStringBuilder.Append(temp_length.ToString("X"));

            return numberStringBuilder.ToString();
        }
    }
}
