/*
 * The public NewEvent overloads forward to one helper, whose nullable value picks the wrapper's
 * valued or unvalued design-event call.
 */
namespace GameAnalyticsSDK
{
    static public class GA_Design
    {
        static public void NewEvent(string eventName, float eventValue)
        {
            CreateNewEvent(eventName, eventValue);
        }

        static public void NewEvent(string eventName)
        {
            CreateNewEvent(eventName);
        }

        /// <summary>
        /// The one-argument overload leaves eventValue null, which selects the unvalued call;
        /// NewEvent("x", 0) still sends the value 0.
        /// </summary>
        static void CreateNewEvent(string eventName, float? eventValue = null)
        {
            if(eventValue.HasValue)
            {
                GA_Wrapper.AddDesignEvent(eventName, eventValue.Value);
            }
            else
            {
                GA_Wrapper.AddDesignEvent(eventName);
            }
        }
    }
}
