/*
 * Exception type for map-source failures, with the standard constructor set.
 */
namespace DravoTec.WinForms.Maps
{
    using DravoTec.WinForms.Annotation;
    using System;
    using System.Drawing.Design;
    using System.Runtime.Serialization;
    using System.Security;

    [Serializable]
    public class MapSourceException : Exception
    {
        public MapSourceException()
        {
        }

        public MapSourceException(string message) : base(message)
        {
        }

        public MapSourceException(string message, Exception e) : base(message, e)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data, which the [Serializable] attribute needs.
        /// </summary>
        protected MapSourceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
