/*
 * Checks the admin screen end to end against the in-memory stubs. Each test seeds the same
 * transactions JSON, builds the scene through Program.Scene with admin ids "other" and "admin",
 * and reads rows back as joined cell text. The tests cover who sees transactions, listing by
 * state, changing a state through a row's dropdown, and the banner's life cycle.
 */
using System.Reflection;
using Firebase.Database;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class GameTests
{
    static AdminManager Scene(string playFabId)
    {
        // JToken.Parse accepts the single quotes, and replacing the shared node resets writes left
        // by earlier tests.
        FirebaseDatabase.DefaultInstance.GetReference("transactions").SetRawJsonValueAsync("{'u1':{'t1':{'paymentId':'p1','paymentType':'card','price':5,'paymentState':'pending'},"
            + "'t2':{'paymentId':'p2','paymentState':'approved'}},'u2':{'t3':{'paymentId':'p3','paymentState':'pending'}}}");
        return Program.Scene(playFabId, "other", "admin");
    }

    static string[] Listed(AdminManager admin, int state)
    {
        admin.ChangeCurrentState(state);
        return Program.Listed(admin);
    }

    [Fact]
    public void OnlyAdminsKeepTheButtonAndSeeTransactions()
    {
        var player = Scene("player");
        Assert.True(player.adminBtn.destroyed);
        Assert.Empty(Listed(player, 0));
    }

    [Fact]
    public void ListsTheTransactionsOfTheChosenState()
    {
        var admin = Scene("admin");
        // Missing fields show as empty text and a zero price; p3 has neither paymentType nor
        // price.
        Assert.Equal(new[] { "p1 | card | 5 | pending", "p3 |  | 0 | pending" }, Listed(admin, 0));
        Assert.Equal(new[] { "p2 |  | 0 | approved" }, Listed(admin, 1));
        var dropdown = Program.StateDropdown(admin, 0);
        // The row's dropdown lists all four state names, and value 1 matches that row's approved
        // state.
        Assert.Equal(("pending,approved,canceled,executed", 1), (string.Join(",", dropdown.options), dropdown.value));
        // An out-of-range state of 7 still leaves two rows listed.
        Assert.Equal(2, Listed(admin, 7).Length);
    }

    [Fact]
    public void PickingAStateUpdatesTheTransactionAndDropsItsRow()
    {
        var admin = Scene("admin");
        Listed(admin, 0);
        // Sets row 1 (p3) to executed. The stub setter fires the listener at once and the stub
        // task is already complete, so the write and the row drop are done before the next assert.
        Program.StateDropdown(admin, 1).value = 3;
        Assert.Equal(new[] { "p1 | card | 5 | pending" }, Program.Listed(admin));
        Assert.Equal(new[] { "p3 |  | 0 | executed" }, Listed(admin, 3));
    }

    [Fact]
    public void TheBannerLoadsShowsHidesAndIsDestroyed()
    {
        // Clears the static instance left by earlier scenes, so the instance read below is this
        // scene's.
        AdsManager.Instance = null;
        var ads = Program.Scene("player").GetComponent<AdsController>();
        var manager = AdsManager.Instance;
        // The banner is private, so reflection reads it to check the stub's recorded state.
        var banner = (BannerView)typeof(AdsManager).GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
        Assert.Equal(("game-app", "banner-unit", AdPosition.Bottom, true), (MobileAds.appId, banner.adUnitId, banner.position, banner.shown));
        // A second AdsManager, added while an instance exists, gets its GameObject flagged
        // destroyed.
        Assert.True(new GameObject().AddComponent<AdsManager>().gameObject.destroyed);
        ads.HideBanner();
        Assert.False(banner.shown);
        ads.ShowBanner();
        // With no instance, HideBanner is expected to leave the banner shown.
        AdsManager.Instance = null;
        ads.HideBanner();
        Assert.True(banner.shown);
        manager.DestroyAdsBanner();
        Assert.False(banner.loaded);
    }
}
