/*
 * Decimal conversions that return 0 instead of throwing when the value does not fit.
 */
namespace System {
    public static class DecimalExtensions {
        public static int ToInt(this decimal value) {
            try {
                // Convert.ToInt32 rounds halves to even, so 2.5 gives 2 and 3.5 gives 4; values
                // outside the int range give 0.
                return Convert.ToInt32(value);
            }
            catch {
                return 0;
            }
        }

        public static double ToDouble(this decimal value, bool unsigned) {
            try {
                var result = Convert.ToDouble(value);
                // With unsigned set, negative results are clamped to 0.0.
                if (unsigned) {
                    if (result < 0.0) {
                        result = 0.0;
                    }
                }
                return result;
            }
            catch {
                return 0.0;
            }
        }
    }
}
