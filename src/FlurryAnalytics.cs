/*
 * On Awake, starts a Flurry session with the serialized per-platform API keys and full logging,
 * then logs the device's unique identifier as the user id.
 */
using UnityEngine;
using Analytics;

public class FlurryAnalytics : MonoBehaviour
{
    [HeaderAttribute("Flurry Settings")]
    [SerializeField]
    private string _androidApiKey = "YOUR_FLURRY_ANDROID_API_KEY";
    [SerializeField]
    private string _iosApiKey = string.Empty;

    void Awake()
    {

        IAnalytics flurry = MonoSingleton<Flurry>.Instance;
        flurry.SetLogLevel(LogLevel.All);

        flurry.StartSession(_iosApiKey, _androidApiKey);
        flurry.LogUserID(SystemInfo.deviceUniqueIdentifier);
        
    }

}
