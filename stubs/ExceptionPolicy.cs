// Stand-in for Enterprise Library's Exception Handling Application Block, which no served package
// holds: the policy writes the exception to the error log (the trace listeners that the
// configuration names) and tells the caller to rethrow.
using System;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    public static class ExceptionPolicy
    {
        /// <summary>
        /// Logs the exception under the policy's name; returns true, as the caller should rethrow.
        /// </summary>
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            Trace.TraceError("{0}: {1}", policyName, exceptionToHandle);
            return true;
        }
    }
}
