// Stand-in for the FlexPendant platform (DRAVEVIO.Robotics.Dcl): the platform's exception
// and its helpers for throwing and tracing exceptions.
using System;
using System.Diagnostics;

namespace DRAVEVIO.Robotics.Dcl
{
    /// <summary>
    /// The platform's exception, holding the exception it came from
    /// </summary>
    public class GeneralException : Exception
    {
        public GeneralException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Throws and traces exceptions, naming the source's type and method
    /// </summary>
    public class ExceptionHelp
    {
        /// <summary>
        /// Throws a GeneralException with ex inside
        /// </summary>
        public static void GenerateException(object source, string method, Exception ex)
        {
            throw new GeneralException(source.GetType().Name + "." + method + ": " + ex.Message, ex);
        }

        /// <summary>
        /// Throws gex on
        /// </summary>
        public static void ReThrowException(object source, string method, GeneralException gex)
        {
            throw gex;
        }

        /// <summary>
        /// Writes the exception to the trace, and does not throw
        /// </summary>
        public static void HandleException(object source, string method, Exception ex)
        {
            Trace.WriteLine(source.GetType().Name + "." + method + ": " + ex);
        }

        /// <summary>
        /// Writes the exception and the note to the trace, and does not throw
        /// </summary>
        public static void TraceHandledSystemExceptions(object source, string method, Exception ex, string note)
        {
            Trace.WriteLine(source.GetType().Name + "." + method + ": " + note + ": " + ex);
        }
    }
}
