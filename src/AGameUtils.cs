/*
 * Opens the game's outside links: each public method passes one private static URL field to
 * Application.OpenURL. The class keeps no other state, so the methods need no setup and no order,
 * and each can be called any number of times.
 */
using UnityEngine;

/// <summary>
/// Opens the game's outside links: the app promos, more apps, rate us, privacy policy, facebook and the advert.
/// </summary>
public static class AGameUtils
{

    // Our links to our store pages and pages
    private static string app1Url = "YOUR_APP_1_URL";
    /// <summary>
    /// app2Url through app8Url each back the app_ method with the same number, as app1Url backs
    /// app_1.
    /// </summary>
    private static string app2Url = "YOUR_APP_2_URL";
    private static string app3Url = "YOUR_APP_3_URL";
    private static string app4Url = "YOUR_APP_4_URL";
    private static string app5Url = "YOUR_APP_5_URL";
    private static string app6Url = "YOUR_APP_6_URL";
    private static string app7Url = "YOUR_APP_7_URL";
    private static string app8Url = "YOUR_APP_8_URL";
    /// <summary>
    /// Each remaining field backs exactly one link method below, so changing where a button leads
    /// means editing only its field.
    /// </summary>
    private static string moreAppsUrl = "YOUR_MORE_APPS_URL";
    private static string rateUsUrl = "YOUR_RATE_US_URL";
    private static string privacyPolicyUrl = "YOUR_PRIVACY_POLICY_URL";
    private static string facebookUrl = "YOUR_FACEBOOK_URL";
    private static string advertisementUrl = "YOUR_ADVERTISEMENT_URL";

    // app promos
    public static void app_1() { Application.OpenURL(app1Url); }
    /// <summary>
    /// Each app_ method opens only the field with its own number, so app_3 opens app3Url.
    /// </summary>
    public static void app_2() { Application.OpenURL(app2Url); }
    public static void app_3() { Application.OpenURL(app3Url); }
    public static void app_4() { Application.OpenURL(app4Url); }
    public static void app_5() { Application.OpenURL(app5Url); }
    public static void app_6() { Application.OpenURL(app6Url); }
    public static void app_7() { Application.OpenURL(app7Url); }
    public static void app_8() { Application.OpenURL(app8Url); }

    /// <summary>
    /// These methods return nothing, so a caller cannot tell whether the link actually opened.
    /// </summary>
    public static void moreAppsLink() { Application.OpenURL(moreAppsUrl); }
    public static void rateUsLink() { Application.OpenURL(rateUsUrl); }
    public static void privacy_policy() { Application.OpenURL(privacyPolicyUrl); }
    public static void facebook_open() { Application.OpenURL(facebookUrl); }

    // the in-game advert's "play now"
    public static void advertisement_URL_Open() { Application.OpenURL(advertisementUrl); }
}
