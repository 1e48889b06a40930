/*
 * Exercises the title, activity menu, picture cleaning and soap cutting screens. Each is built by
 * a helper that loads the scene and adds just the named objects, prefabs and components the screen
 * looks up. Screens are driven by direct method calls, by SendMessage for button callbacks, and by
 * SceneTest's pointer taps and holds, with Host.Run advancing time past each tween. Outcomes are
 * read back from positions, sprites, the captured console Log, the active scene, and player prefs
 * such as TotalCoin, AdsCount and GDPR.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Title, activity menu, picture cleaning, soap cutting.
public class MenuAndCleaningTests : SceneTest
{
    ODD2Screen1 Title()
    {
        Load("1MainMenu");
        // PlayBtn starts off screen at y -6, so the test can watch it tween to the origin.
        Obj("PlayBtn", 0, -6);
        var title = Add<ODD2Screen1>("Title");
        title.myGDPRPanel = Obj("GDPRPanel");
        // The GDPR panel is created active, and one step runs the title's start-up.
        Host.Step();
        return title;
    }

    [Fact]
    public void TitleAsksConsentThenPlays()
    {
        ODD2Screen1 title = Title();
        Assert.Equal("Bg", Sound.Music.clip.name);
        Assert.True(Sound.Music.loop && Sound.Music.isPlaying);
        // The Log captures console output because SceneTest redirects Console to a StringWriter.
        Assert.Contains("Chartboost", Log);
        Assert.True(title.myGDPRPanel.activeSelf);
        // LetsPlay is expected to store GDPR as 1, hide the panel and bring PlayBtn to (0, 0)
        // within 1.1 s.
        title.LetsPlay();
        Host.Run(1.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("GDPR"));
        Assert.False(title.myGDPRPanel.activeSelf);
        Assert.Equal(V(0, 0), At("PlayBtn").position);
        // LoadNextLevel plays Btn at once, but changes scene only after a delay between 0.9 s and
        // 1.1 s.
        title.gameObject.SendMessage("LoadNextLevel");
        Assert.Equal("Btn", Sound.Sfx.clip.name);
        Host.Run(0.9f);
        Assert.Equal("1MainMenu", ActiveScene);
        Host.Run(0.2f);
        Assert.Equal("2Selection", ActiveScene);
    }

    [Fact]
    public void TitleSkipsTheConsentPanelOnceGiven()
    {
        // With consent already stored the panel is hidden from start-up, yet the play button still
        // slides in.
        PlayerPrefs.SetInt("GDPR", 1);
        ODD2Screen1 title = Title();
        Assert.False(title.myGDPRPanel.activeSelf);
        Host.Run(1.1f);
        Assert.Equal(V(0, 0), At("PlayBtn").position);
    }

    ODD2Screen2 Menu()
    {
        Load("2Selection");
        // The cloned LoadingCanvas starts at alpha 0 with a FadeScreen, so the fade can be watched
        // through its CanvasGroup.
        GameObject loading = Prefab("LoadingCanvas", "LoadingCanvas");
        loading.AddComponent<CanvasGroup>().alpha = 0;
        loading.AddComponent<FadeScreen>();
        var menu = Add<ODD2Screen2>("Menu");
        menu.Scroll = Obj("Scroll");
        // Three scroll stops, 10 units apart.
        menu.MovePos = new[] { V(0, 0), V(-10, 0), V(-20, 0) };
        Host.Step();
        return menu;
    }

    [Fact]
    public void MenuScrollsNoFurtherThanEitherEnd()
    {
        ODD2Screen2 menu = Menu();
        Assert.Contains("load Unity ad", Log);
        // Three Forward calls from the first of three stops would overrun, but the scroll is
        // expected to stop at the last, (-20, 0). Three Backward calls likewise stop at (0, 0).
        for (int i = 0; i < 3; i++) menu.Forward();
        Host.Run(1.1f);
        Assert.Equal(V(-20, 0), menu.Scroll.transform.localPosition);
        for (int i = 0; i < 3; i++) menu.Backward();
        Host.Run(1.1f);
        Assert.Equal(V(0, 0), menu.Scroll.transform.localPosition);
    }

    [Fact]
    public void MenuSelectionFadesThenLoadsTheActivity()
    {
        // Selection 3 plays complete and logs an AdMob interstitial at once. The canvas is opaque
        // by 0.3 s and partly faded at 1.2 s while the selection scene is still active;
        // 4ScreenSoapCutting is active by 1.6 s.
        Menu().Selection(3);
        Assert.Equal("complete", Sound.Sfx.clip.name);
        Assert.Contains("AdMob interstitial", Log);
        Host.Run(0.3f);
        CanvasGroup canvas = GameObject.Find("LoadingCanvas(Clone)").GetComponent<CanvasGroup>();
        Assert.Equal(1, canvas.alpha);
        Host.Run(0.9f);
        Assert.InRange(canvas.alpha, 0.1f, 0.9f);
        Assert.Equal("2Selection", ActiveScene);
        Host.Run(0.4f);
        Assert.Equal("4ScreenSoapCutting", ActiveScene);
    }

    [Fact]
    public void MenuSelectionOutsideOneToSixLoadsNothing()
    {
        // 7 lies outside the six activities, so even after 2 s the selection scene stays active.
        Menu().Selection(7);
        Host.Run(2);
        Assert.Equal("2Selection", ActiveScene);
    }

    ODD2Screen3 Cleaner()
    {
        Load("3ScreenCleaner");
        // old_pos and the ToolParent both sit at (0, -4), which the tool is expected to return to
        // on release.
        GameManager.Instance.old_pos = V(0, -4);
        var screen = Add<ODD2Screen3>("Screen");
        screen.FrameImages = Sprites(2);
        screen.PaneBarBtnImage = Sprites(2);
        screen.CoinPreFab = CoinPrefab();
        screen.PanelBtn = Add<Image>("PanelBtn").gameObject;
        Bar();
        Add<SpriteRenderer>("FPicture");
        Add<SpriteRenderer>("SandDust");
        Add<ParticleSystem>("StarsParticles").gameObject.AddComponent<AudioSource>();
        Obj("NextBtn");
        Obj("Frame");
        // LineDrawer starts at x 20 so its slide to 0 and back can be seen.
        Obj("LineDrawer", 20);
        GameObject area = Obj("Area");
        // BL and TR mark the corners (-3, -3) and (3, 3) of the region where DragDrop2D adds line
        // points.
        Obj("BL", -3, -3, 0, area.transform);
        Obj("TR", 3, 3, 0, area.transform);
        GameObject tool = Obj("ToolParent", 0, -4);
        tool.AddComponent<BoxCollider2D>();
        var drag = tool.AddComponent<DragDrop2D>();
        drag.line = LinePrefab();
        drag.lineParent = Obj("Lines");
        // The tip child sits at the tool's own position, (0, -4), which is where the test first
        // presses.
        drag.startingPoint = Obj("Tip", 0, -4, 0, tool.transform);
        drag.lineDrawArea = area;
        Host.Step();
        return screen;
    }

    [Fact]
    public void CleanerPicksWipesRevealsAndSavesThePicture()
    {
        ODD2Screen3 screen = Cleaner();
        // A FrameRemove object renamed Image2 stands for picture 2's frame. It is expected to be
        // destroyed one step after the picture is saved.
        var frame = Add<FrameRemove>("Picture2Frame");
        frame.name = "Image2";
        // FramSelection(2) shows FrameImages[1], so selection numbers count from 1.
        screen.FramSelection(2);
        Assert.Same(screen.FrameImages[1], At("FPicture").GetComponent<SpriteRenderer>().sprite);
        Assert.True(At("StarsParticles").GetComponent<ParticleSystem>().isPlaying);
        // Frame is expected at x 10 after 0.55 s and at x 0 by 1.2 s, with NextBtn then at (-1,
        // -2.5).
        Host.Run(0.55f);
        Assert.Equal(10, At("Frame").position.x);
        Host.Run(0.65f);
        Assert.Equal(0, At("Frame").position.x);
        Assert.Equal(V(-1, -2.5f), At("NextBtn").localPosition);

        // CallBursh slides LineDrawer from x 20 to 0. It also hides PanelBtn showing the first bar
        // image, moves the bar to Bar2's end (0, 2), and plays Btn.
        screen.gameObject.SendMessage("CallBursh");
        Host.Run(1.1f);
        Assert.Equal(0, At("LineDrawer").localPosition.x);
        Assert.False(screen.PanelBtn.activeSelf);
        Assert.Same(screen.PaneBarBtnImage[0], screen.PanelBtn.GetComponent<Image>().sprite);
        Assert.Equal(V(0, 2), At("Bar").localPosition);
        Assert.Equal("Btn", Sound.Sfx.clip.name);

        Transform lines = At("Lines");
        // The press at (0, -4) lies below the area and adds no point, so only (1, 1) and (2, 1)
        // make up the first line.
        Hold(V(0, -4));
        Hold(V(1, 1));
        Hold(V(2, 1));
        LineRenderer line = lines.GetChild(0).GetComponent<LineRenderer>();
        Assert.Equal(2, line.positionCount);
        Near(V(2, 1), line.GetPosition(1));
        // Leaving the area at (5, 5) and coming back at (1, 2) starts a second line with one
        // point.
        Hold(V(5, 5));
        Hold(V(1, 2));
        Assert.Equal(2, lines.childCount);
        Assert.Equal(1, lines.GetChild(1).GetComponent<LineRenderer>().positionCount);
        // Releasing returns the tool to its rest point (0, -4).
        Release();
        Assert.Equal(V(0, -4), At("ToolParent").localPosition);

        // AdsCount starts at 0, and that even count asks for the Unity ad before being raised to
        // 1. Completion also shows five coins in CoinSet, pays 100 and saves Image2 as Clean.
        screen.DustRemoveCompleteion();
        Assert.False(At("SandDust").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(SpriteMaskInteraction.None, At("FPicture").GetComponent<SpriteRenderer>().maskInteraction);
        Assert.False(At("ToolParent").GetComponent<DragDrop2D>().enabled);
        Assert.Equal(5, At("CoinSet").childCount);
        Assert.Equal(100, Coins);
        Assert.Contains("Ad asked for: Unity ad", Log);
        Assert.Equal(1, PlayerPrefs.GetInt("AdsCount"));
        Assert.Equal("Clean", PlayerPrefs.GetString("Image2"));
        Host.Step();
        Assert.False(frame);
        // After 1.1 s more, LineDrawer is back at x 20, and Back and Replay have risen from -8 to
        // -1.
        Host.Run(1.1f);
        Assert.Equal(20, At("LineDrawer").localPosition.x);
        Assert.Equal(-1, At("Back").localPosition.y);
        Assert.Equal(-1, At("Replay").localPosition.y);
    }

    [Fact]
    public void CleanerShowsTheUnityAdOnlyOnAnEvenAdsCount()
    {
        // A starting count of 1 is odd, so no Unity ad is asked for, though the count still rises
        // to 2.
        PlayerPrefs.SetInt("AdsCount", 1);
        ODD2Screen3 screen = Cleaner();
        screen.FramSelection(1);
        screen.DustRemoveCompleteion();
        Assert.DoesNotContain("Ad asked for: Unity ad", Log);
        Assert.Equal(2, PlayerPrefs.GetInt("AdsCount"));
    }

    [Fact]
    public void CleanerReplaysOrGoesBack()
    {
        ODD2Screen3 screen = Cleaner();
        // ReplayGame reloads the cleaner scene. The screen is destroyed while the GameManager
        // survives the load.
        screen.gameObject.SendMessage("ReplayGame");
        Assert.Equal("3ScreenCleaner", ActiveScene);
        Assert.False(screen);
        Assert.True(GameManager.Instance);
        // A freshly built cleaner's BackTotheSelection returns to 2Selection.
        Cleaner().gameObject.SendMessage("BackTotheSelection");
        Assert.Equal("2Selection", ActiveScene);
    }

    // A soap slice in the knife's row: masked, with a Rigidbody that does not yet use gravity.
    static GameObject Slice(float x, Transform layer = null)
    {
        // Each slice is 0.03 wide and sits at the knife's height, -3.15.
        GameObject slice = Obj("Slice", x, -3.15f, 0, layer);
        slice.AddComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
        slice.AddComponent<Rigidbody>();
        slice.AddComponent<BoxCollider>().size = V(0.03f, 0.5f);
        return slice;
    }

    [Fact]
    public void SoapIsCutTwiceAndPaysOnce()
    {
        Load("4ScreenSoapCutting");
        var screen = Add<ODDSccreen4>("Screen");
        screen.SoapsImages = Sprites(2);
        screen.CoinPreFab = CoinPrefab();
        // CuttingFrame starts at x 8 and is expected to settle at (-0.55, -0.75) within 1.1 s.
        var frame = Add<tk2dButton>("CuttingFrame", 8, 0).transform;
        GameObject soap = Add<SpriteRenderer>("Soap").gameObject;
        foreach (string layerName in new[] { "Layer1", "Layer2" })
        {
            GameObject layer = Obj(layerName, 0, 0, 0, soap.transform);
            layer.SetActive(false);
            // Each layer holds 214 slices 0.04 apart, from x 0.5 to 0.5 + 213 * 0.04 = 9.02. The
            // layers start inactive and one is shown per cut.
            for (int i = 0; i < 214; i++)
                Slice(0.5f + i * 0.04f, layer.transform).tag = "SoapLayer";
        }
        // The stray slice at 9.8 is untagged and under no layer. It is expected to stay masked,
        // without gravity and in place after the cut.
        GameObject stray = Slice(9.8f);
        // The knife starts at x 10 with a 0.5 by 1 box; it is expected to sweep to x 0 and come
        // back.
        var knife = Add<ColliderTrigger>("Knife", 10, -3.15f);
        knife.gameObject.AddComponent<BoxCollider>().size = V(0.5f, 1);
        Add<AudioSource>("SoapCutt").clip = Clip("cut");
        Add<AudioSource>("SoapCuttFall");
        // The ground at y -6 spans 30 units under the falling slices.
        Add<SoapTrigerGround>("Ground", 0, -6).gameObject.AddComponent<BoxCollider>().size = V(30, 1);
        Host.Run(1.1f);
        Assert.Equal(V(-0.55f, -0.75f), frame.localPosition);

        // SoapCutterPress scales the frame to 1.2 within 1.1 s. The release then disables its
        // button, scales it to 1.5, activates Layer1 and gives the soap its second sprite.
        screen.gameObject.SendMessage("SoapCutterPress");
        Host.Run(1.1f);
        Assert.Equal(V(1.2f, 1.2f, 1.2f), frame.localScale);
        screen.gameObject.SendMessage("SoapCutterRelese");
        Assert.False(frame.GetComponent<tk2dButton>().enabled);
        Host.Run(1.1f);
        Assert.Equal(1.5f, frame.localScale.x);
        Assert.True(soap.transform.GetChild(0).gameObject.activeSelf);
        Assert.Same(screen.SoapsImages[1], soap.GetComponent<SpriteRenderer>().sprite);
        // Two seconds later the frame is at (10.55, -0.75) and the knife at the origin. Slices it
        // has passed are unmasked, given gravity and falling, and the cut sound plays.
        Host.Run(2);
        Assert.Equal(V(10.55f, -0.75f), frame.localPosition);
        Assert.Equal(V(0, -3.15f), knife.transform.localPosition);
        GameObject slice = GameObject.Find("Slice");
        Assert.Equal(SpriteMaskInteraction.None, slice.GetComponent<SpriteRenderer>().maskInteraction);
        Assert.True(slice.GetComponent<Rigidbody>().useGravity);
        Assert.True(slice.transform.position.y < -3.15f);
        Assert.True(At("SoapCutt").GetComponent<AudioSource>().isPlaying);

        // After four more seconds every Layer1 slice is gone and the fall sound plays. The button
        // is enabled again, and knife and frame are back where they started.
        Host.Run(4);
        Assert.Equal(0, soap.transform.GetChild(0).childCount);
        Assert.True(At("SoapCuttFall").GetComponent<AudioSource>().isPlaying);
        Assert.True(frame.GetComponent<tk2dButton>().enabled);
        Assert.Equal(V(10, -3.15f), knife.transform.localPosition);
        Assert.Equal(V(-0.55f, -0.75f), frame.localPosition);
        Assert.Equal(SpriteMaskInteraction.VisibleInsideMask, stray.GetComponent<SpriteRenderer>().maskInteraction);
        Assert.False(stray.GetComponent<Rigidbody>().useGravity);
        Assert.Equal(V(9.8f, -3.15f), stray.transform.position);

        // The second cut uses Layer2. Coins are paid only once that layer is cleared, 100 in
        // total.
        screen.gameObject.SendMessage("SoapCutterRelese");
        Host.Run(1.1f);
        Assert.True(soap.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(0, Coins);
        Host.Run(6);
        Assert.Equal(0, soap.transform.GetChild(1).childCount);
        Assert.Equal(100, Coins);
        Assert.Equal(-1, At("Back").localPosition.y);
        // 428 log entries match one per slice across both layers of 214.
        Assert.Equal(428, Log.Split("Soap Cutting.").Length - 1);
    }
}
