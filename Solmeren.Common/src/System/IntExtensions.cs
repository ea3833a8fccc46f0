namespace System
{
    using Solmeren.Common.Enumerations;
    using Solmeren.Common.LegalActXml.Enumerations;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    public static class IntExtensions
    {
        /// <summary>
        /// Czy liczba należy do przedziału określonego przez wartość start oraz end. Końce przedziału są w nim zawarte.
        /// </summary>
        /// <param name="i">Liczba całkowita (int).</param>
        /// <param name="start">Od.</param>
        /// <param name="end">Do.</param>
        /// <returns>true jeśli tak, false jeśli nie.</returns>
        public static bool IsBetween(this int i, int start, int end)
        {
            // Both ends are inclusive, and the order of the bounds is not checked: when start is
            // greater than end, no value qualifies.
            return (i >= start) && (i <= end);
        }

        /// <summary>
        /// Czy liczba całkowita (int) posiada jedną z wartości tablicy (params int[] t)
        /// </summary>
        /// <param name="i">Liczba całkowita.</param>
        /// <param name="t">Tablica parametrów (params int[]).</param>
        public static bool Contains(this int i, params int[] t)
        {
            // A null or empty list, including a call with no params, gives false.
            if (t.IsNotNull() && t.Length > 0)
            {
                foreach (int item in t)
                {
                    if (item == i)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Czy ciąg liczb jest ciągiem konsekutywnym czyli taki gdzie następna liczba jest zawsze o 1 wieksza od poprzedniej.
        /// </summary>
        public static bool IsConsecutiveNumbers(this IEnumerable<int> numbers)
        {
            // The sequence is enumerated several times (Count, First, the projection and Count
            // again), so a lazily generated source is evaluated more than once. A null or empty
            // sequence is not consecutive.
            if (numbers != null && numbers.Count() > 0)
            {
                var firstNumber = numbers.First();

                // Each item is compared with first + index. For example, {3,4,5} expects 3,4,5 and
                // matches all three, giving true, while {3,5,6} expects 3,4,5, matches only the
                // first and gives false. A single-item sequence is always consecutive.
                var liczby = numbers.Select((item, index) => new
                {
                    Index = index,
                    Value = item,
                    NextValue = firstNumber + index
                });

                var ile = liczby.Where(x => x.Value == x.NextValue).Count();

                return numbers.Count() == ile;
            }
            return false;
        }

        /// <summary>
        /// Czy ciąg liczb jest ciągiem konsekutywnym czyli taki gdzie następna liczba jest zawsze o 1 wieksza od poprzedniej.
        /// </summary>
        public static bool IsConsecutiveNumbers(this int[] numbers)
        {
            if (numbers != null && numbers.Length > 0)
            {
                var firstNumber = numbers[0];

                var wartosciTablicy = numbers.Select((item, index) => new
                {
                    Index = index,
                    Value = item
                });

                var wartosciSumy = numbers.Select((item, index) => new
                {
                    Index = index,
                    Value = firstNumber + index
                });

                // Joining on index pairs each element with first + index, the same comparison as
                // the IEnumerable overload. For example, {7,8,10} pairs 10 with an expected 9, so
                // the count is 2 of 3 and the result is false.
                var count = wartosciTablicy.Join(wartosciSumy,
                                    x => x.Index,
                                    y => y.Index,
                                    (x, y) => new { x, y }).Where(a => a.y.Value == a.x.Value).Select(a => a.x).Count();
                return numbers.Length == count;
            }
            return false;
        }

        /// <summary>
        /// Zamienia liczbę całkowitą na liczbę double.
        /// </summary>
        public static double ToDouble(this int i)
        {
            try
            {
                // Every int fits exactly in a double, so the result equals i.
                return Convert.ToDouble(i);
            }
            catch { return 0; }
        }

        /// <summary>
        /// Turns a 1-based position into an uppercase letter label, lowercased on request.
        /// </summary>
        public static string ConvertDecString(this int value, bool toLower)
        {
            string retValue = string.Empty;
            // Values of 1 or less, including 0 and negatives, go to the else branch and give A.
            if ((value - 1) > 0)
            {
                // Values 2 to 25 map straight to the letter at value - 1, so 2 gives B and 25
                // gives Y.
                if (value < "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length)
                {
                    retValue = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray()[value - 1].ToString();
                }
                else
                {
                    int inne = 0;
                    // From 26 on, one Z is written for each full 26, and the remainder picks a
                    // final letter: 26 gives Z (index -1, so no extra letter), 27 gives ZA, 52
                    // gives ZZ and 53 gives ZZA.
                    int wielokrotnosc = value / "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length;

                    for (int i = 0; i < wielokrotnosc; i++)
                    {
                        retValue += "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray()["ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length - 1];
                        inne += "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length;
                    }

                    int index = value - inne - 1;

                    if (index > -1)
                    {
                        retValue += "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray()[index];
                    }
                }

                // Lowercasing happens only after the whole label is built.
                if (toLower)
                {
                    retValue = retValue.ToLower();
                }
            }
            else
            {
                if (toLower)
                {
                    retValue = "A".ToLower();
                }
                else
                {
                    retValue = "A";
                }
            }

            return retValue;
        }

        /// <summary>
        /// Returns the Roman numeral of number, built recursively together with
        /// ArabicToRomanHelper.
        /// </summary>
        public static string ArabicToRoman(this int number)
        {
            string res = string.Empty;

            // Zero has no Roman form and yields an empty string. It is also where every recursion
            // ends, because each step eventually leaves a remainder of 0.
            if (number == 0)
            {
                return res;
            }

            try
            {
                // Each branch takes the largest numeral value not above the number, or overshoots
                // to the next value for subtractive forms. For example, 1994 becomes M + CM + XC +
                // IV, giving MCMXCIV. From 1000 up, each recursive call produces one M, so the
                // recursion depth grows with the thousands.
                if (number > 999)
                {
                    res = ArabicToRomanHelper(number - 1000, "M");
                }
                else
                {
                    if (number > 899)
                    {
                        res = ArabicToRomanHelper(number - 900, "CM");
                    }
                    else
                    {
                        if (number > 499)
                        {
                            res = ArabicToRomanHelper(number - 500, "D");
                        }
                        else
                        {
                            if (number > 399)
                            {
                                res = ArabicToRomanHelper(number - 400, "CD");
                            }
                            else
                            {
                                if (number > 99)
                                {
                                    res = ArabicToRomanHelper(number - 100, "C");
                                }
                                else
                                {
                                    if (number > 89)
                                    {
                                        res = ArabicToRomanHelper(number - 90, "XC");
                                    }
                                    else
                                    {
                                        if (number > 49)
                                        {
                                            res = ArabicToRomanHelper(number - 50, "L");
                                        }
                                        else
                                        {
                                            if (number > 39)
                                            {
                                                res = ArabicToRomanHelper(number - 40, "XL");
                                            }
                                            else
                                            {
                                                if (number >= 9)
                                                {
                                                    res = ArabicToRomanHelper(number - 10, "X");
                                                }
                                                else
                                                {
                                                    if (number >= 4)
                                                    {
                                                        res = ArabicToRomanHelper(number - 5, "V");
                                                    }
                                                    else
                                                    {
                                                        if (number >= 1)
                                                        {
                                                            res = ArabicToRomanHelper(number - 1, "I");
                                                        }
                                                        else
                                                        {
                                                            // ujemne
                                                            if (number <= -889)
                                                            {
                                                                res = ArabicToRomanHelper(number + 1000, "M");
                                                            }
                                                            else
                                                            {
                                                                if (number <= -389)
                                                                {
                                                                    res = ArabicToRomanHelper(number + 500, "D");
                                                                }
                                                                else
                                                                {
                                                                    if (number <= -89)
                                                                    {
                                                                        res = ArabicToRomanHelper(number + 100, "C");
                                                                    }
                                                                    else
                                                                    {
                                                                        if (number <= -39)
                                                                        {
                                                                            res = ArabicToRomanHelper(number + 50, "L");
                                                                        }
                                                                        else
                                                                        {
                                                                            if (number <= -9)
                                                                            {
                                                                                res = ArabicToRomanHelper(number + 10, "X");
                                                                            }
                                                                            else
                                                                            {
                                                                                if (number <= -4)
                                                                                {
                                                                                    res = ArabicToRomanHelper(number + 5, "V");
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (number <= -1)
                                                                                    {
                                                                                        res = ArabicToRomanHelper(number + 1, "I");
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            return res.ToUpper();
        }

        private static string ArabicToRomanHelper(int arabicNumber, string letter)
        {
            // A negative remainder means a subtractive form, so its numeral goes before letter, as
            // in IX. Otherwise the rest follows letter, as in XI.
            if (arabicNumber < 0) // ujemna
            {
                return ArabicToRoman(arabicNumber) + letter;
            }
            else
            {
                return letter + ArabicToRoman(arabicNumber);
            }
        }

        /// <summary>
        /// Zamienia liczbę całkowitą (int) na wartość bez znaku (uint).
        /// </summary>
        public static uint ToUint32(this int i, double converter)
        {
            try
            {
                // Convert.ToInt32 rounds the product to the nearest integer, with ties going to
                // the even value: 3 × 0.5 = 1.5 gives 2, and 5 × 0.5 = 2.5 also gives 2. A
                // negative result, NaN or a product beyond the int range throws, and the catch
                // returns 0.
                int konwert = Convert.ToInt32(i * converter);
                return Convert.ToUInt32(konwert);
            }
            catch
            {
                return 0;
            }
        }

        public static uint ToUint(this object o)
        {
            try
            {
                // Convert.ToUInt32 accepts numbers, numeric strings and null, and null gives 0.
                // Negatives, non-numeric text, unconvertible types and values above uint.MaxValue
                // throw and are also mapped to 0, so a result of 0 does not show which case
                // occurred.
                return Convert.ToUInt32(o);
            }
            catch
            {
                return 0;
            }
        }
    }
}
