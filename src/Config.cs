/// <summary>
/// Holds app-wide settings as static members of one class: analytics and ad keys, social-sharing
/// keys, secrets and redirect addresses, and base URLs for remotely hosted Android assets. Nothing
/// here loads, checks or combines these values; other code reads each one by name without creating
/// an instance.
/// </summary>
public class Config
{
    /// <summary>
    /// These three are const, so their values are copied into each caller at compile time. Changing
    /// one means rebuilding every caller, while the static fields below can be reassigned at
    /// runtime.
    /// </summary>
    public const string TALKINGDATA_APP_KEY = "YOUR_TALKINGDATA_APP_KEY";
    public const string BAIDU_APP_KEY = "YOUR_BAIDU_APP_KEY";
    public const string BAIDU_APP_SKEY = "YOUR_BAIDU_APP_SECRET";
    /// <summary>
    /// Has no initializer, so this flag is false until some code sets it.
    /// </summary>
    public static bool AD_TEST_MODE;

    /// <summary>
    /// Both remote base addresses end with a slash, so a relative asset path can be appended
    /// directly. The debug one points at a host on a private network.
    /// </summary>
    public static string REMOTE_CONF_URL = "http://cdn.example/crazytank/official/assets/android/";
    public static string REMOTE_CONF_URL_DEBUG = "http://192.168.1.201/resource/crazytank/assets/android/";
    public static string FLURRY_APP_KEY = "YOUR_FLURRY_APP_KEY";
    public static string SHARESDK_APP_KEY = "YOUR_SHARESDK_APP_KEY";
    public static string SINAWEIBO_APP_KEY = "YOUR_SINAWEIBO_APP_KEY";
    public static string SINAWEIBO_APP_SECRET = "YOUR_SINAWEIBO_APP_SECRET";
    public static string SINAWEIBO_APP_REDIRECT = "https://api.weibo.com/oauth2/default.html";
    public static string WECHAT_APP_KEY = "YOUR_WECHAT_APP_KEY";
    public static string TENCENTWEIBO_APP_KEY = "YOUR_TENCENTWEIBO_APP_KEY";
    public static string TENCENTWEIBO_APP_SECRET = "YOUR_TENCENTWEIBO_APP_SECRET";
    public static string TENCENTWEIBO_APP_REDIRECT = "https://itunes.apple.com/us/app/crazybaby/idYOUR_APP_ID?mt=8";
    public static string QZONE_APP_ID = "YOUR_QZONE_APP_ID";
    public static string QZONE_APP_KEY = "YOUR_QZONE_APP_KEY";
    public static string DOUBAN_APP_KEY = "YOUR_DOUBAN_APP_KEY";
    public static string DOUBAN_APP_SECRET = "YOUR_DOUBAN_APP_SECRET";
    public static string DOUBAN_APP_REDIRECT = "http://localhost";
    public static string FACEBOOK_APP_KEY = "YOUR_FACEBOOK_APP_KEY";
    public static string FACEBOOK_APP_SECRET = "YOUR_FACEBOOK_APP_SECRET";
    public static string TWITTER_APP_KEY = "YOUR_TWITTER_APP_KEY";
    public static string TWITTER_APP_SECRET = "YOUR_TWITTER_APP_SECRET";
    public static string TWITTER_APP_REDIRECT = "http://127.0.0.1";
    public static string LINKEDIN_APP_KEY = "YOUR_LINKEDIN_APP_KEY";
    public static string LINKEDIN_APP_SECRET = "YOUR_LINKEDIN_APP_SECRET";
    public static string LINKEDIN_APP_REDIRECT = "http://127.0.0.1";
    public static string INSTAGRAM_APP_KEY = "YOUR_INSTAGRAM_APP_KEY";
    public static string INSTAGRAM_APP_SECRET = "YOUR_INSTAGRAM_APP_SECRET";
    public static string INSTAGRAM_APP_REDIRECT = "http://127.0.0.1";
    public static string GOOGLEPLUS_APP_KEY = "YOUR_GOOGLEPLUS_CLIENT_ID.apps.googleusercontent.com";
    public static string GOOGLEPLUS_APP_SECRET = "YOUR_GOOGLEPLUS_APP_SECRET";
    public static string GOOGLEPLUS_APP_REDIRECT = "http://localhost";
}
