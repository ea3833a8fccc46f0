/*
 * Carries the outcome of an operation as a data-contract object: a Success flag and a Message that
 * serialize, and an Exception kept only in memory. The static factories fill these fields
 * consistently. The generic subclass adds a typed Value and redeclares the factories so they
 * return ActionResult<T>.
 */
using System;
using System.Runtime.Serialization;

namespace Solmeren.Common.Responses
{
    /// <summary>
    /// Outcome of an operation: Success with an optional Message, or an error with its Message and
    /// Exception. CreateEmpty stands for "nothing was done" and gives null, so callers test it with
    /// IsNotNull before reading Success.
    /// </summary>
    [DataContract]
    public class ActionResult
    {
        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Excluded from the data contract, so an error that crosses serialization arrives with its
        /// Message but without its Exception.
        /// </summary>
        [IgnoreDataMember]
        public Exception Exception { get; set; }

        public static ActionResult CreateSuccess()
        {
            return new ActionResult { Success = true, Message = string.Empty };
        }

        public static ActionResult CreateSuccess(string message)
        {
            return new ActionResult { Success = true, Message = message };
        }

        public static ActionResult CreateError()
        {
            return new ActionResult { Success = false, Message = string.Empty };
        }

        public static ActionResult CreateError(string message)
        {
            return new ActionResult { Success = false, Message = message };
        }

        public static ActionResult CreateError(Exception exception)
        {
            // A null exception still yields an error, with an empty Message.
            return new ActionResult { Success = false, Message = exception != null ? exception.Message : string.Empty, Exception = exception };
        }

        public static ActionResult CreateEmpty()
        {
            return null;
        }
    }

    /// <summary>
    /// ActionResult carrying a Value on success.
    /// </summary>
    [DataContract]
    public class ActionResult<T> : ActionResult
    {
        [DataMember]
        public T Value { get; set; }

        /// <summary>
        /// These factories hide the base ones, so ActionResult&lt;T&gt;.CreateError(...) returns
        /// the typed class. CreateSuccess(string) and CreateEmpty are not redeclared, so calling
        /// them through ActionResult&lt;T&gt; reaches the base versions.
        /// </summary>
        public static new ActionResult<T> CreateSuccess()
        {
            return new ActionResult<T> { Success = true, Message = string.Empty };
        }

        public static ActionResult<T> CreateSuccess(T value)
        {
            return new ActionResult<T> { Success = true, Message = string.Empty, Value = value };
        }

        /// <summary>
        /// On error Value stays default(T), for example 0 for int or null for a reference type.
        /// </summary>
        public static new ActionResult<T> CreateError()
        {
            return new ActionResult<T> { Success = false, Message = string.Empty };
        }

        public static new ActionResult<T> CreateError(string message)
        {
            return new ActionResult<T> { Success = false, Message = message };
        }

        public static new ActionResult<T> CreateError(Exception exception)
        {
            return new ActionResult<T> { Success = false, Message = exception != null ? exception.Message : string.Empty, Exception = exception };
        }
    }
}
