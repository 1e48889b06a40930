/*
 * Drives the coin shop, coin award, freehand drawing and small helper components through the
 * SceneTest host. Each test builds only the objects its scene needs, then steps or runs time
 * before asserting on the outcome. Coin balances are seeded and read through the TotalCoin player
 * pref, so a test can set a starting balance before the screen is built. Timed checks run once
 * just short of an expected moment and once just past it, so each assertion falls on one side of
 * that moment.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Xunit;

// Coin shop, coin award, freehand line, tilt, animation relay, back to menu, path look.
public class CoinAndToolTests : SceneTest
{
    static void Shop()
    {
        // Loads the selection scene with the coin-drop effects. It also makes a GoldDailouge
        // prefab, passed to Host.Prefab under the resource name GoldDailouge, which the later
        // Resources.Load check relies on.
        Load("2Selection");
        Add<ParticleSystem>("CoinDrop");
        Add<AudioSource>("CoinDropS");
        GameObject dialog = Prefab("GoldDailouge", "GoldDailouge");
        // The dialog's Box points back at the prefab's own object.
        dialog.AddComponent<CoinDailouge>().Box = dialog;
    }

    // Built inactive, so its fields are set before Awake, as a scene holds it.
    static (CoinBuyer, GameObject) Buyer(string item, bool uiText = false)
    {
        GameObject go = Obj(item);
        go.SetActive(false);
        var buyer = go.AddComponent<CoinBuyer>();
        buyer.itemName = item;
        buyer.BuyingAmount = 50;
        GameObject price = Obj(item + " price"), buyUI = Obj(item + " buy");
        if (uiText) price.AddComponent<Text>(); else price.AddComponent<TextMesh>();
        // TextObject and CoinBuyingUI are private, so Set writes them by reflection. The uiText
        // flag lets one test cover both a UI Text price label and a TextMesh one.
        Set(buyer, "TextObject", price);
        Set(buyer, "CoinBuyingUI", buyUI);
        go.SetActive(true);
        return (buyer, buyUI);
    }

    [Fact]
    public void ShopBuysWithEnoughCoinsAndOffersTheDialogWithTooFew()
    {
        // 80 coins covers one 50-coin purchase but not a second: 80 - 50 leaves 30, which is below
        // the Cap's price.
        PlayerPrefs.SetInt("TotalCoin", 80);
        Shop();
        var (hat, hatUI) = Buyer("Hat");
        var (cap, capUI) = Buyer("Cap", true);
        // One step runs start-up, after which both price labels are expected to read 50.
        Host.Step();
        Assert.Equal("50", At("Hat price").GetComponent<TextMesh>().text);
        Assert.Equal("50", At("Cap price").GetComponent<Text>().text);
        hat.BuyingItemClick();
        Assert.Equal(30, Coins);
        Assert.Equal("Purchased", PlayerPrefs.GetString("Hat"));
        Assert.False(hatUI.activeSelf);
        // Buying the Hat is expected to leave the Cap's buy UI shown.
        Assert.True(capUI.activeSelf);
        Assert.Equal("30", At("Coins").GetComponent<TextMesh>().text);
        Assert.True(At("CoinDrop").GetComponent<ParticleSystem>().isPlaying);
        // With 30 coins left, the Cap click keeps the balance at 30 and instead spawns a
        // GoldDailouge clone.
        cap.BuyingItemClick();
        Assert.Equal(30, Coins);
        GameObject copy = GameObject.Find("GoldDailouge(Clone)");
        copy.GetComponent<CoinDailouge>().CancelBox();
        // A destroyed Unity object compares as false. So this checks that CancelBox removed the
        // clone while the resource itself still loads.
        Assert.False(copy);
        Assert.True(Resources.Load("GoldDailouge"));
        // A fresh Hat buyer built after the purchase hides its buy UI at once, so the purchase
        // outlasts the first buyer.
        Assert.False(Buyer("Hat").Item2.activeSelf);
    }

    [Fact]
    public void ShopBuysWithCoinsJustAwarded()
    {
        Shop();
        var (hat, hatUI) = Buyer("Hat");
        Host.Step();
        // The balance starts at 0, so only the 100 awarded after start-up can pay for the 50-coin
        // Hat. That leaves 50, and no dialog clone appears.
        CoinSystem.IncreaseCoin(100);
        hat.BuyingItemClick();
        Assert.Equal(50, Coins);
        Assert.False(hatUI.activeSelf);
        Assert.False(GameObject.Find("GoldDailouge(Clone)"));
    }

    [Fact]
    public void AwardCountsUpToTheNewTotalAndCoinsFlyHome()
    {
        // 500 plus the 100 awarded gives 600. At 0.1 s the label is expected to lie strictly
        // between the two, and by 1.4 s in total to read 600.
        PlayerPrefs.SetInt("TotalCoin", 500);
        Load("3ScreenCleaner");
        TextMesh text = At("Coins").GetComponent<TextMesh>();
        var coin = Add<CoinMove>("Coin");
        coin.MovePosition = V(3, 4);
        Host.Step();
        Assert.Equal("500", text.text);
        CoinSystem.IncreaseCoin(100);
        Host.Run(0.1f);
        Assert.InRange(int.Parse(text.text), 501, 599);
        Host.Run(1.3f);
        Assert.Equal("600", text.text);
        // The coin first sits at its local origin. One more second moves it towards MovePosition
        // (3, 4) while shrinking it, and it is destroyed within a further 0.2 s.
        Assert.Equal(V(0, 0), coin.transform.localPosition);
        Host.Run(1);
        Assert.InRange(coin.transform.localPosition.x, 2.5f, 3);
        Assert.InRange(coin.transform.localScale.x, 0.01f, 0.99f);
        Host.Run(0.2f);
        Assert.False(coin);
    }

    [Fact]
    public void FreehandLineIsDrawnThroughThePointerOnEachPress()
    {
        Load("3ScreenCleaner");
        var draw = Add<DrawLine>("Drawer");
        draw.line = LinePrefab();
        draw.lineParent = Obj("Lines");
        Host.Step();
        // Three held frames and a release form one stroke. Each world point maps to pixels as
        // x*100+500, and the line's positions are expected at z -9.7.
        Hold(V(1, 1));
        Hold(V(2, 1));
        Hold(V(2, 2));
        Release();
        Transform lines = draw.lineParent.transform;
        LineRenderer line = lines.GetChild(0).GetComponent<LineRenderer>();
        Assert.Equal(3, line.positionCount);
        Near(V(1, 1, -9.7f), line.GetPosition(0));
        Near(V(2, 2, -9.7f), line.GetPosition(2));
        // A separate tap starts a second line, so each press adds a new child under lineParent.
        Tap(V(-1, -1));
        Assert.Equal(2, lines.childCount);
    }

    [Fact]
    public void TiltMovesSidewaysWithinItsRange()
    {
        Load("1MainMenu");
        var tilt = Add<AccelerationScript>("Player");
        tilt.speed = 10;
        Set(tilt, "maximum", 2f);
        Set(tilt, "minimum", -2f);
        // Acceleration x 0.5 at speed 10 moves 5 units a second, so 0.2 s gives x = 1. A further
        // second would reach 6, but x is held at maximum 2.
        Input.acceleration = V(0.5f, 0);
        Host.Run(0.2f);
        Near(V(1, 0), tilt.transform.position);
        Host.Run(1);
        Assert.Equal(2, tilt.transform.position.x);
        // With neg set, the same input drives x the other way until it stops at minimum -2.
        Set(tilt, "neg", true);
        Host.Run(1);
        Assert.Equal(-2, tilt.transform.position.x);
    }

    [Fact]
    public void AnimationCompleteRelaysItsMethodToTheReceiver()
    {
        Load("8SlimePress");
        var relay = Add<AnimationComplete>("Relay");
        // Receiver is the object holding ODDPressing. Calling Complete with MethodName Home is
        // expected to switch to SMScene1 at once.
        relay.Receiver = Add<ODDPressing>("Screen").gameObject;
        relay.MethodName = "Home";
        relay.Complete();
        Assert.Equal("SMScene1", ActiveScene);
    }

    [Fact]
    public void LoadNewLevelGoesBackToTheMenuAfterTwoSeconds()
    {
        Load("2Selection");
        Add<LoadNextScene>("Next").LoadNewLevel();
        // 1.9 s still shows the selection scene and 2.1 s the main menu, bracketing the two-second
        // delay.
        Host.Run(1.9f);
        Assert.Equal("2Selection", ActiveScene);
        Host.Run(0.2f);
        Assert.Equal("1MainMenu", ActiveScene);
    }

    [Fact]
    public void PathLookResetsTheRotationOnEveryStep()
    {
        Load("1MainMenu");
        GameObject walker = Obj("Walker");
        walker.AddComponent<DOTweenPath>().waypoints = new[] { V(1, 0), V(1, 1) };
        walker.AddComponent<LookDoTween>();
        // A z rotation set before the first step and a y rotation set before the second are both
        // cleared to identity. After a second the walker has reached the last waypoint, (1, 1).
        walker.transform.localRotation = Quaternion.Euler(0, 0, 45);
        Host.Step();
        Assert.Equal(Quaternion.identity, walker.transform.localRotation);
        walker.transform.localRotation = Quaternion.Euler(0, 30, 0);
        Host.Step();
        Assert.Equal(Quaternion.identity, walker.transform.localRotation);
        Host.Run(1);
        Assert.Equal(V(1, 1), walker.transform.position);
    }
}
