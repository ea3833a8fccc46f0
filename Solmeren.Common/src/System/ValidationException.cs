/*
 * An exception type declared in the System namespace whose three constructors pass their arguments
 * straight to Exception.
 */
using System;

namespace System
{
    public class ValidationException : Exception
    {
        public ValidationException()
            : base()
        {
        }

        public ValidationException(string message)
            : base(message)
        {
        }

        public ValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
