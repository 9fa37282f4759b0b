/*
 * Holds app-wide constants (app identity, platform IDs, server addresses, endpoint paths and one
 * numeric setting) with no behaviour of its own.
 */
using UnityEngine;

public static class Constans
{
    public const string バンドル名 = "jp.dorlero.yukutoshi";
    public const string アプリ名 = "ゆく年くる年";
    public const string バンドルバージョン = "1.0.0";
    public const string バージョン = "100";
    public const string OS = "android";

    public const string AppBundle = "yukutoshi";
    public const string and_aid = "YOUR_ANDROID_APP_ID";
    public const string ios_aid = "YOUR_IOS_APP_ID";

    public const string baseurl = "https://games.example/";
    public const string subbaseurl = "http://subsite.example/";
    /// <summary>
    /// These paths carry no scheme or host, unlike InstallCheck and PolicyURL, so callers must join
    /// them to a base address.
    /// </summary>
    public const string AndroidInstalCheckURL = "access_a.php";
    public const string iOSInstalCheckURL = "access_i.php";
    public const string ActPackageURL = "api/escape/actpackage.php";
    public const string ShareURL = "share/str.php";
    public const string LoadXML_a_URL = "init_and.php";
    public const string LoadXML_i_URL = "init_ios.php";
    public const string RegistryURL = "api/escape/appli_log.php";
    public const string InstallCheck = "https://games.example/api/escape/installcheck.php";
    public const string EscapeBannerURL = "api/escape/escape_icon.php";
    public const string PolicyURL = "https://games.example/api/template/escape/privacypolicy.html";

    /// <summary>
    /// Declared static readonly, not const, so callers read the value at run time instead of
    /// compiling a copy in.
    /// </summary>
    public static readonly decimal DamagePopupMedium = 20;

}
