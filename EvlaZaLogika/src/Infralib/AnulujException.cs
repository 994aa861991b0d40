/*
 * Defines a custom exception type whose constructors pass their message, inner exception or
 * serialization data straight to the base Exception, adding no fields or behaviour of its own.
 */
using System;

namespace EvlaZa.Logika.Infralib
{
    /// <summary>
    /// The attribute together with the SerializationInfo constructor lets instances be rebuilt by
    /// deserialization.
    /// </summary>
    [Serializable]
    public class AnulujException : Exception
    {
        /// <summary>
        /// Konstrortor
        /// </summary>
        public AnulujException() { }

        /// <summary>
        /// Konstrortor
        /// </summary>
        public AnulujException(string blad) : base(blad) { }


        /// <summary>
        /// Konstrortor
        /// </summary>
        public AnulujException(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
        }

        /// <summary>
        /// Konstrortor
        /// </summary>
        public AnulujException(string blad, Exception wyjatek) : base(blad, wyjatek) { }
    }
}
