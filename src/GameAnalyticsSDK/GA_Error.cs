/*
 * Forwards error events, each a severity level and a message, straight to the wrapper.
 */
using UnityEngine;

namespace GameAnalyticsSDK
{
    static public class GA_Error
    {
        static public void NewEvent(GAErrorSeverity severity, string message)
        {
            CreateNewEvent(severity, message);
        }
        
        static void CreateNewEvent(GAErrorSeverity severity, string message)
        {
            GA_Wrapper.AddErrorEvent(severity, message);
        }

        /// <summary>
        /// Numbering starts at 1 and rises by one, so Debug is 1 and Critical is 5.
        /// </summary>
        public enum GAErrorSeverity
        { 
            GAErrorSeverityDebug = 1,
            GAErrorSeverityInfo,
            GAErrorSeverityWarning,
            GAErrorSeverityError,
            GAErrorSeverityCritical
        }
    }
}
