using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Languages, menu navigation and windows, internet check, ads, purchases.
public class MenuTests : GameTest, IDisposable
{
    // The game's HTTP requests all go to this proxy on 127.0.0.1: hosts in `up` answer 200, others 503.
    readonly TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
    readonly IWebProxy savedProxy = HttpClient.DefaultProxy;
    volatile string[] up = new string[0];

    public MenuTests()
    {
        proxy.Start();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
        Task.Run(async () => { try { while (true) _ = Answer(await proxy.AcceptTcpClientAsync()); } catch (Exception) { } });
    }

    async Task Answer(TcpClient client)
    {
        using (client)
        {
            var stream = client.GetStream();
            var buffer = new byte[4096];
            string request = Encoding.ASCII.GetString(buffer, 0, await stream.ReadAsync(buffer, 0, buffer.Length));
            bool ok = up.Any(host => request.Contains("//" + host + "/"));
            byte[] reply = Encoding.ASCII.GetBytes((ok ? "HTTP/1.1 200 OK" : "HTTP/1.1 503 Down") + "\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
            await stream.WriteAsync(reply, 0, reply.Length);
        }
    }

    public new void Dispose() { proxy.Stop(); HttpClient.DefaultProxy = savedProxy; base.Dispose(); }

    // The main menu on a later launch: the update notice was already seen.
    static void Menu()
    {
        PlayerPrefs.SetInt("VersionCode", 2);
        Host.LoadScene("MainMenu");
        Host.Run(0.5f);
    }

    // Runs frames while real time passes, until the game's requests have been answered.
    // On a loaded machine an answer can take many seconds.
    static void WaitFor(Func<bool> done) { for (int i = 0; i < 3000 && !done(); i++) { Thread.Sleep(10); Host.Frame(); } }

    static void AtPost(string post)
    {
        Vector3 cam = Camera.main.transform.position, target = Find(post).transform.position;
        Assert.True(Vector3.Distance(cam, target) < 0.1f, "camera at " + cam + ", not at " + post);
    }

    static void BackKey() { Host.SetKey(KeyCode.Escape, true); Host.Frame(); Host.SetKey(KeyCode.Escape, false); Host.Frame(); }

    static string PlayLabel { get { return Find<TextMesh>("PlayLabel").text; } }

    [Fact] // A language toggle saves the choice and every label re-reads it, long text wrapped to its box.
    public void Languages_ChoiceSavedAndLabelsReRead()
    {
        Menu();
        Click("ButtonLanguage2");
        Assert.Equal(2, PlayerPrefs.GetInt("Language"));
        Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => Find<Toggle>("ButtonLanguage" + i).isOn));
        Assert.Equal("Jugar", PlayLabel);
        Assert.Equal("Ajustes", Find<Text>("SettingsTitle").text);
        Assert.NotNull(Find("FlagES"));
        Assert.Null(Find("FlagEN"));
        string[] lines = Find<TextMesh>("Tip").text.Split('\n');
        Assert.True(lines.Length > 1 && lines.All(line => line.TrimEnd().Length * 0.5f <= 12), string.Join("|", lines));
        Assert.Equal("Toca las flechas para cambiar las opciones", string.Join(" ", lines.Select(line => line.Trim())));
        // A word wider than the box stays alone on its line.
        Assert.True(Task.Run(() => Find("Tip").SendMessage("SetNewBoundText", "Konfigurationseinstellungen ändern")).Wait(10000));
        Assert.Equal(new[] { "Konfigurationseinstellungen", "ändern" }, Find<TextMesh>("Tip").text.Split('\n').Select(line => line.Trim()));
        // An ID inside a longer one above it still reads its own line, in a TextMesh and in a UI Text.
        System.IO.File.WriteAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", "Goals.txt"), "#GOAL\nGoal\nMeta\nMeta\n#GO\nGo\nVai\nVamos\n");
        var label = Kit.Text("GoLabel");
        label.gameObject.Add<SetText>(s => { s.textID = "#GO"; s.textPath = "Goals"; });
        var uiLabel = Kit.Obj("GoTitle");
        uiLabel.Add<Text>();
        uiLabel.Add<SetTextText>(s => { s.textID = "#GO"; s.textPath = "Goals"; });
        Host.Frame();
        Assert.Equal("Vamos", label.text);
        Assert.Equal("Vamos", uiLabel.GetComponent<Text>().text);
    }

    [Fact] // The saved language is shown at start; the picker wraps from the first language to the last and relabels.
    public void Languages_SavedLanguageAtStartAndPickerWraps()
    {
        PlayerPrefs.SetInt("Language", 1);
        Menu();
        Assert.Equal("Jogar", PlayLabel);
        Assert.True(Find<Toggle>("ButtonLanguage1").isOn);
        Assert.NotNull(Find("FlagPT"));
        Click("ButtonPreviousLanguage");
        Click("ButtonPreviousLanguage");
        Assert.Equal(3, PlayerPrefs.GetInt("Language"));
        Assert.Equal("खेलें", PlayLabel);
        Assert.NotNull(Find("FlagHI"));
        Assert.Equal("Vikalp badalne ke liye teer dabaen", string.Join(" ", Find<TextMesh>("Tip").text.Split('\n').Select(l => l.Trim())));
    }

    [Fact] // Tapping a 3D button moves the camera to its post; the back button and the back key return it.
    public void MenuNavigation_TapMovesCameraAndBackReturns()
    {
        Menu();
        Kit.TapObject("ButtonGarage"); Host.Run(3);
        AtPost("PostGarage");
        Kit.TapObject("ButtonBackGarage"); Host.Run(3);
        AtPost("PostMain");
        Kit.TapObject("ButtonSettings"); Host.Run(3);
        AtPost("PostSettings");
        BackKey(); Host.Run(3);
        AtPost("PostMain");
    }

    [Fact] // While a warning shows (the first launch's update notice) taps do nothing; once it is closed they work.
    public void TapsBlockedWhileWarningShows()
    {
        Host.LoadScene("MainMenu");
        Host.Run(2.1f);
        Kit.TapObject("ButtonGarage"); Host.Run(2);
        AtPost("PostMain");
        Kit.Press("ButtonCloseUpdateWarning"); Host.Run(1.5f);
        Kit.TapObject("ButtonGarage"); Host.Run(3);
        AtPost("PostGarage");
    }

    [Fact] // The back key at the first post keeps the camera there, and going forward and back still works.
    public void BackKeyAtFirstPostStaysThere()
    {
        Menu();
        BackKey(); BackKey(); Host.Run(1);
        AtPost("PostMain");
        Kit.TapObject("ButtonGarage"); Host.Run(3);
        AtPost("PostGarage");
        BackKey(); Host.Run(3);
        AtPost("PostMain");
    }

    [Fact] // A finger that moves 30 px or more between down and up is a swipe, not a tap.
    public void SwipeIsNotATap()
    {
        Menu();
        Vector2 p = Kit.ScreenPoint(Find("ButtonGarage").transform.position);
        Host.SetTouches(Host.Touch(p, TouchPhase.Began)); Host.Frame();
        Host.SetTouches(Host.Touch(p + new Vector2(40, 0), TouchPhase.Ended)); Host.Frame();
        Host.Run(2);
        AtPost("PostMain");
    }

    [Fact] // The About window grows in over a background that fades in and catches taps meant for the menu behind.
    public void WindowGrowsOverBackgroundThatBlocksTaps()
    {
        Menu();
        Kit.TapObject("ButtonAbout"); Host.Run(1);
        Assert.True(Find("AboutWindow").transform.localScale.x >= 0.99f);
        Assert.InRange(Find<Renderer>("Background").material.color.a, 0.6f, 0.65f);
        Kit.TapObject("ButtonGarage"); Host.Run(2);
        AtPost("PostMain");
    }

    [Fact] // The song button slides the track name in, and it slides out again after 4 s.
    public void SongNameSlidesInAndOut()
    {
        Menu();
        Click("ButtonSong"); Host.Run(3.5f);
        Assert.Equal("Tunnel Theme", Find<TextMesh>("SongName").text);
        Assert.InRange(Find("MusicBox").transform.localPosition.y, -5.1f, -4.9f);
        Host.Run(4.5f);
        Assert.InRange(Find("MusicBox").transform.localPosition.y, -8.05f, -7.9f);
    }

    [Fact] // Quit and the support mail button reach the platform (the stand-in logs the calls).
    public void QuitAndSupportMail()
    {
        Menu();
        Kit.TapObject("ButtonQuit");
        Assert.True(Logged("Application.Quit"));
        Kit.TapObject("ButtonMail");
        Assert.True(Logged("Application.OpenURL mailto:support@example.com?subject=Support&body="));
    }

    [Fact] // While the sites are down the offline look and warning show; once they answer, the online look, and the warning closes.
    public void InternetCheck_LookAndWarningFollowTheSites()
    {
        Menu();
        Host.Run(1.5f);
        Assert.NotNull(Find("ButtonFreeCubesOffline"));
        Assert.Null(Find("ButtonFreeCubes"));
        Assert.Equal(1, Find<CanvasGroup>("OfflineWarning").alpha);
        up = new[] { "www.example.com", "www.studio-site.example" };
        WaitFor(() => InternetManager.isInternetAvailable1);
        Host.Run(2.1f);
        Assert.NotNull(Find("ButtonFreeCubes"));
        Assert.Null(Find("ButtonFreeCubesOffline"));
        Assert.Equal(0, Find<CanvasGroup>("OfflineWarning").alpha);
        Kit.TapObject("ButtonFreeCubes"); Host.Run(3);
        AtPost("PostFreeCubes");
    }

    [Fact] // The banner shows when the site answers at menu start, the custom ad when it does not.
    public void InternetCheck_BannerOnlineCustomAdOffline()
    {
        up = new[] { "www.google.it" };
        Menu();
        WaitFor(() => Find("AdMobBanner") != null);
        Assert.NotNull(Find("AdMobBanner"));
        Assert.Null(Find("CustomAd"));
        up = new string[0];
        Host.LoadScene("MainMenu");
        WaitFor(() => Find("CustomAd") != null);
        Assert.NotNull(Find("CustomAd"));
        Assert.Null(Find("AdMobBanner"));
    }

    [Fact] // Offline, an internet button opens its warning window instead of leading on; the close button shrinks it.
    public void InternetButtonOffline_OpensWindowThatCloses()
    {
        Menu();
        Host.Run(1);
        Kit.TapObject("ButtonFreeCubesOffline"); Host.Run(1);
        Assert.True(Find("InternetWarning").transform.localScale.x >= 0.99f);
        Kit.TapObject("ButtonCloseInternetWarning"); Host.Run(1);
        Assert.InRange(Find("InternetWarning").transform.localScale.x, 0.0009f, 0.0011f);
        AtPost("PostMain");
    }

    [Fact] // The second site answering is enough for an internet button to lead on.
    public void InternetCheck_SecondSiteAloneIsEnough()
    {
        up = new[] { "www.studio-site.example" };
        Menu();
        WaitFor(() => InternetManager.isInternetAvailable2);
        Host.Run(1);
        Kit.TapObject(Find("ButtonFreeCubes") != null ? "ButtonFreeCubes" : "ButtonFreeCubesOffline"); Host.Run(3);
        AtPost("PostFreeCubes");
    }

    [Fact] // With playing offline saved, the offline warning removes itself instead of opening.
    public void OfflineWarningGoneWhenPlayOfflineSaved()
    {
        PlayerPrefs.SetInt("PlayOffline", 1);
        Menu();
        Host.Run(1.5f);
        Assert.Null(Find("OfflineWarning"));
    }

    [Fact] // The checker survives scene loads as one copy and keeps its last answer during the tunnel game.
    public void InternetManagerKeptOnceAndIdleInSurvival()
    {
        up = new[] { "www.example.com" };
        Menu();
        WaitFor(() => InternetManager.isInternetAvailable1);
        Host.LoadScene("MainMenu"); Host.Frame();
        Assert.Single(GameObject.FindGameObjectsWithTag("InternetManager"));
        Host.LoadScene("SurvivalEasy");
        WaitFor(() => !Engine.routines.Any(r => r.waitFor is WWW)); // the menu's checks are answered
        up = new string[0];
        for (int i = 0; i < 30; i++) { Thread.Sleep(10); Host.Frame(); }
        Assert.True(InternetManager.isInternetAvailable1);
        Assert.Single(GameObject.FindGameObjectsWithTag("InternetManager"));
    }

    [Fact] // At menu start the ad networks are set up, the AdColony video plays and one random ad object shows its ad.
    public void Ads_SetUpAndOneAdShown()
    {
        Menu();
        Assert.True(Logged("AdColony: configured") && Logged("AdMob: loading interstitial") && Logged("AdColony: showing video"));
        bool video = Find("AdVideo") != null, interstitial = Find("AdInterstitial") != null;
        Assert.True(video != interstitial);
        Assert.True(video ? Logged("UnityAds: showing") : Logged("Chartboost: showing interstitial"));
        Assert.Null(Find("AdColonyFallback"));
    }

    [Fact] // With "RemoveAds" owned no ad object appears.
    public void Ads_NoneWhenRemoveAdsOwned()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
        Menu();
        Assert.Null(Find("AdVideo"));
        Assert.Null(Find("AdInterstitial"));
        Assert.False(Logged("UnityAds: showing") || Logged("Chartboost"));
    }

    [Fact] // Without an AdColony video the Unity Ads object is shown instead.
    public void Ads_FallBackToUnityAdsWithoutAdColonyVideo()
    {
        Host.Build(() =>
        {
            var fallback = Kit.Obj("Fallback", active: false);
            fallback.Add<PlayAdsVideo>();
            Kit.Obj("Ads").Add<ShowAdColonyAds>(s => s.unityAdsVideo = fallback);
        });
        Host.Run(0.1f);
        Assert.NotNull(Find("Fallback"));
        Assert.True(Logged("UnityAds: showing"));
        Assert.False(Logged("AdColony: showing"));
    }

    [Fact] // A Unity Ads video that is not ready is retried each second while online, and dropped when offline.
    public void Ads_VideoNotReadyRetriedOnlyOnline()
    {
        UnityAdsHelper.videoReady = false;
        Host.Build(() => Kit.Obj("Offline").Add<PlayAdsVideo>());
        Host.Run(1.5f);
        InternetManager.isInternetAvailable1 = true;
        Host.Build(() => Kit.Obj("Online").Add<PlayAdsVideo>());
        Host.Run(1.5f);
        Assert.False(Logged("UnityAds: showing"));
        UnityAdsHelper.videoReady = true;
        Host.Run(1.1f);
        Assert.Single(Log, line => line.Contains("UnityAds: showing"));
    }

    [Fact] // Owned items are restored two seconds after start; an owned item's button shows owned.
    public void Purchases_RestoredAndOwnedShown()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
        Menu();
        Assert.NotNull(Find("Owned"));
        Assert.Null(Find("Buy"));
        Assert.False(Logged("Billing: restoring"));
        Host.Run(1.6f);
        Assert.True(Logged("Billing: restoring purchases"));
        Assert.Equal(1, PlayerPrefs.GetInt("CheckedPurchasedItems"));
    }

    [Fact] // The restore runs once per install, not at every menu start; an item not owned shows its buy look.
    public void Purchases_RestoreOncePerInstall()
    {
        Menu();
        Host.Run(2);
        Host.LoadScene("MainMenu");
        Host.Run(3);
        Assert.Single(Log, line => line.Contains("Billing: restoring"));
        Assert.NotNull(Find("Buy"));
        Assert.Null(Find("Owned"));
    }
}
