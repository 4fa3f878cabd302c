/// <summary>
/// 广告ID: placeholders until the real ad unit ids are filled in.
/// </summary>
public static class ADCommon
{
    public const string AD_APP_ID = ("AD_APP_ID_PLACEHOLDER");
    public const string AD_BANNER_ID = ("AD_BANNER_ID_PLACEHOLDER");
    public const string AD_INTERSTITIAL_ID = ("AD_INTERSTITIAL_ID_PLACEHOLDER");
    public const string AD_INTERSTITIAL_ID_2 = ("AD_INTERSTITIAL_ID_2_PLACEHOLDER");
    public const string AD_VIDEO_ID = ("AD_VIDEO_ID_PLACEHOLDER");
    public const string AD_VIDEO_ID_2 = ("AD_VIDEO_ID_2_PLACEHOLDER");
    public const string AD_VIDEO_ID_3 = ("AD_VIDEO_ID_3_PLACEHOLDER");
}
