/*
 * Checks the coins dialog and the general alert dialog, both created from Resources prefabs. Their
 * texts and buttons are set through static fields before the prefab is instantiated. A short wait
 * lets a dialog start, after which clicks run its handlers. The alert's confirm event is expected
 * to fire once and then be cleared by either button.
 */
using UnityEngine;
using Xunit;

public class DialogTests : GameTest
{
    [Fact]
    public void CoinDialogShowsTheCoinsMissingAndItsVideoRewardsAndCloses()
    {
        Object.Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
        CoinsAlertDialog.requiredCoins = 40;
        // 40 must already be in place when the dialog starts, which the wait allows.
        Do("wait 0.1", "show");
        Assert.Contains("Text requiredCoinsLabel: 40", Printed);
        Do("click CoinsAlertDialog.WatchVideoAdsClicked");
        // A new game starts with 200 coins, and the rewarded video adds its set amount.
        Assert.Equal(200 + AdConstants.rewardedVideoCoins, GameConstants.getCoins());
        Assert.Null(Find<CoinsAlertDialog>());
        Object.Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
        Do("click CoinsAlertDialog.exitButton");
        Assert.Null(Find<CoinsAlertDialog>());
    }

    /// <summary>
    /// Static because the event handler is static. Each test zeroes it, since counts would
    /// otherwise add up across tests.
    /// </summary>
    static int confirmed;
    static void Confirmed() { confirmed++; }

    AlertDialogManager Alert(string text, bool close, bool coins)
    {
        // The static flags must be set before Instantiate, because the dialog reads them when it
        // starts during the wait below.
        AlertDialogManager.descriptionText = text;
        AlertDialogManager.enableCloseButton = close;
        AlertDialogManager.shouldShowCoinWidget = coins;
        // Subscribes again on every call, so the checks below show that one click runs the handler
        // only once.
        AlertDialogManager.AlertDialogConfirmButtonClicked += Confirmed;
        Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
        Do("wait 0.1");
        return Find<AlertDialogManager>();
    }

    [Fact]
    public void AlertShowsTextAndButtonsByFlagsAndConfirmRunsTheCallbackOnce()
    {
        confirmed = 0;
        AlertDialogManager alert = Alert("Sure?", false, true);
        Assert.Equal("Sure?", alert.description.text);
        Assert.False(alert.closeButton.activeSelf);
        Assert.True(alert.coinWidget.activeSelf);
        Do("click AlertDialogManager.confirmButtonClicked");
        Assert.Equal(1, confirmed);
        Assert.Null(Find<AlertDialogManager>());
        Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
        Do("click AlertDialogManager.confirmButtonClicked");
        // A second dialog's confirm leaves the count at 1, so the subscription was dropped after
        // the first confirm.
        Assert.Equal(1, confirmed);
    }

    [Fact]
    public void AlertCloseDropsTheCallback()
    {
        confirmed = 0;
        AlertDialogManager alert = Alert("Sure?", true, false);
        Assert.True(alert.closeButton.activeSelf);
        Assert.False(alert.coinWidget.activeSelf);
        Do("click AlertDialogManager.closeButtonClicked");
        Assert.Null(Find<AlertDialogManager>());
        Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
        Do("click AlertDialogManager.confirmButtonClicked");
        // Closing also clears the handler, so a later confirm calls nothing.
        Assert.Equal(0, confirmed);
    }
}
