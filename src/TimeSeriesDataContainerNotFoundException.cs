/*
 * Exception for a data container that cannot be found. It has the usual constructors: one with no
 * arguments, one taking a message, one taking a message and an inner exception, and a protected
 * serialization constructor that rebuilds state through the base class. The Serializable attribute
 * goes with that serialization constructor.
 */
namespace FendaVia.Em2s.TimeSeries
{
    using System;
    using System.Runtime.Serialization;
    using System.Security;

    [Serializable()]
    public class TimeSeriesDataContainerNotFoundException : Exception
    {
        public TimeSeriesDataContainerNotFoundException()
        {
        }

        public TimeSeriesDataContainerNotFoundException(string message)
            : base(message)
        {
        }

        public TimeSeriesDataContainerNotFoundException(string message, Exception inner)
            : base(message, inner)
        {
        }

        [SecuritySafeCritical]
        protected TimeSeriesDataContainerNotFoundException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
