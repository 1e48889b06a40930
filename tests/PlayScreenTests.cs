/*
 * Covers the bubble, grass mowing, clay ball and slime press screens. Each is set up with the
 * prefabs, sprite arrays and named objects the screen looks for before one Host.Step starts it.
 * Pointer input goes through SceneTest's Hold, Release and Tap, which map world points onto a 1000
 * by 1000 pixel screen. Button callbacks are reached through cs2dButton taps, SendMessage or
 * direct calls. Each test checks that the screen pays 100 coins exactly once and slides in its
 * Back or Replay button.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Bubbles, mowing, clay, slime press.
public class PlayScreenTests : SceneTest
{
    ODD2Screen5 Bubbles()
    {
        Load("5ScreenBubble");
        var screen = Add<ODD2Screen5>("Screen");
        screen.CoinPreFab = CoinPrefab();
        screen.BubbleParticle = Prefab("Pop");
        screen.myBubble = Clip("pop");
        // Five face stops, indexed 0 to 4 by the pop counts checked in the face test.
        screen.FacePos = new[] { V(0, 0), V(1, 0), V(2, 0), V(3, 0), V(4, 0) };
        screen.Face = Sprites(3);
        screen.BoyFace = Sprites(5);
        GameObject bubble = screen.SingleBubbleInstance = Prefab("Bubble");
        bubble.tag = "Bubble";
        bubble.AddComponent<SpriteRenderer>();
        bubble.AddComponent<BoxCollider>();
        // The jelly effect starts disabled and the bubble has a collider, so a pop shows as the
        // effect switching on and the collider switching off.
        bubble.AddComponent<_2dxFX_Jelly>().enabled = false;
        bubble.AddComponent<BubbleMove>();
        Obj("BubbleSet");
        Add<SpriteRenderer>("MFace");
        Add<SpriteRenderer>("Boy");
        Host.Step();
        return screen;
    }

    [Fact]
    public void BubblesRiseAndPopWhenTapped()
    {
        ODD2Screen5 screen = Bubbles();
        // After 3 s the first bubble is expected to be scaled between 0.6 and 1.2 and to sit
        // between y -8 and 9.
        Host.Run(3);
        Transform bubble = At("BubbleSet").GetChild(0);
        Assert.InRange(bubble.localScale.x, 0.6f, 1.2f);
        Assert.InRange(bubble.localPosition.y, -8, 9);
        // The tap is expected to play myBubble from a new audio object named New Game Object.
        Tap(bubble.position);
        Assert.True(bubble.GetComponent<_2dxFX_Jelly>().enabled);
        Assert.False(bubble.GetComponent<BoxCollider>().enabled);
        Assert.Same(screen.myBubble, GameObject.Find("New Game Object").GetComponent<AudioSource>().clip);
        Vector3 poppedAt = bubble.position;
        // The popped bubble stays where it was while fading to alpha 0, then is destroyed within a
        // further 0.2 s.
        Host.Run(1.1f);
        Assert.Equal(poppedAt, bubble.position);
        Assert.Equal(0, bubble.GetComponent<SpriteRenderer>().color.a);
        Host.Run(0.2f);
        Assert.False(bubble);
        // After 45 s more, 59 bubbles remain, the first waiting at y 10, and Back has risen to
        // -0.7.
        Host.Run(45);
        Assert.Equal(59, At("BubbleSet").childCount);
        Assert.Equal(10, At("BubbleSet").GetChild(0).localPosition.y);
        Assert.Equal(-0.7f, At("Back").localPosition.y);
    }

    [Fact]
    public void BubbleFacesChangeAtNineEighteenAndTwentySevenAndPayOncePastThirtyFive()
    {
        ODD2Screen5 screen = Bubbles();
        Host.Run(45);
        // Sixty bubbles exist by 45 s; the array keeps them in spawn order.
        Transform[] bubbles = Enumerable.Range(0, 60).Select(i => At("BubbleSet").GetChild(i)).ToArray();
        Transform face = At("MFace");
        int popped = 0;
        // Taps bubbles in order until the running total reaches count. Destroyed bubbles fail the
        // b check, and popped ones have their collider off, so none is counted twice.
        void PopTo(int count)
        {
            foreach (Transform b in bubbles)
                if (popped < count && b && b.GetComponent<BoxCollider>().enabled)
                {
                    Tap(b.position);
                    popped++;
                }
        }
        PopTo(9);
        Assert.Equal(screen.FacePos[1], face.localPosition);
        Assert.Same(screen.BoyFace[1], At("Boy").GetComponent<SpriteRenderer>().sprite);
        // A tap at (0, -20) hits no bubble, so the face is still at stop 1 after 17 pops.
        Tap(V(0, -20));
        PopTo(17);
        Assert.Equal(screen.FacePos[1], face.localPosition);
        PopTo(18);
        Assert.Equal(screen.FacePos[2], face.localPosition);
        Assert.Same(screen.Face[1], face.GetComponent<SpriteRenderer>().sprite);
        PopTo(27);
        Assert.Equal(screen.FacePos[3], face.localPosition);
        // Coins stay 0 through 35 pops and reach 100 on the 36th; later pops add nothing.
        PopTo(35);
        Assert.Equal(0, Coins);
        PopTo(36);
        Assert.Equal(100, Coins);
        Assert.Equal(screen.FacePos[4], face.localPosition);
        Assert.Same(screen.Face[2], face.GetComponent<SpriteRenderer>().sprite);
        PopTo(40);
        Assert.Equal(100, Coins);
    }

    [Fact]
    public void MowerFollowsThePointerThenSixBugsPayOnce()
    {
        Load("6GrassScreen");
        var screen = Add<ODD2Screen6>("Screen");
        screen.CoinPreFab = CoinPrefab();
        Transform car = Obj("Car", 0, -3).transform;
        ParticleSystem cut = Add<ParticleSystem>("CutPart1");
        Add<ParticleSystem>("CutPart2");
        Add<SpriteRenderer>("Grass");
        Add<AudioSource>("GrassCutter").Play();
        Add<AudioSource>("BugHit");
        GameObject area = Obj("Area");
        Obj("BL", -5, -5, 0, area.transform);
        Obj("TR", 5, 5, 0, area.transform);
        var drag = Add<DragDrop2D>("Trail");
        drag.line = LinePrefab();
        drag.lineParent = Obj("Lines");
        // startingPoint and lineDrawArea are both Area, so points may be drawn anywhere from (-5,
        // -5) to (5, 5).
        drag.startingPoint = drag.lineDrawArea = area;
        for (int i = 1; i <= 6; i++)
        {
            // Six bugs sit at x -2.5 to 2.5 along y 4. Each calls BugsKill on the screen with its
            // item number, and their buttons start disabled.
            GameObject bug = Obj("Bug" + i, i - 3.5f, 4);
            bug.AddComponent<SpriteRenderer>();
            bug.AddComponent<BoxCollider>();
            var button = bug.AddComponent<cs2dButton>();
            button.targetObject = screen.gameObject;
            button.ActionUp = "BugsKill";
            button.itemNumber = i;
            button.enabled = false;
        }
        Host.Step();

        // From (0, -3) the pointer at (3, 1) lies along (3, 4)/5 = (0.6, 0.8). After 25 frames the
        // car is 2 units along it, at (1.2, -1.4), and each frame adds a line point at the car.
        for (int i = 0; i < 25; i++) Hold(V(3, 1));
        Near(V(1.2f, -1.4f), car.position);
        Near(V(0.6f, 0.8f), car.up);
        Assert.True(cut.isPlaying);
        LineRenderer line = At("Lines").GetChild(0).GetComponent<LineRenderer>();
        Assert.Equal(25, line.positionCount);
        Assert.Equal(car.position, line.GetPosition(24));
        Release();
        Assert.False(cut.isPlaying);

        // GrassCuttingComplete hides the grass and stops its sound; after 2.1 s the car has left
        // to (0, 12).
        screen.GrassCuttingComplete();
        Assert.False(At("Grass").GetComponent<SpriteRenderer>().enabled);
        Assert.False(At("GrassCutter").GetComponent<AudioSource>().isPlaying);
        Host.Run(2.1f);
        Assert.Equal(V(0, 12), car.localPosition);
        // Bug1 is tapped twice, yet with five of the six bugs tapped the coins stay 0, so a repeat
        // tap counts once. The sixth bug pays 100.
        Tap(V(-2.5f, 4));
        Tap(V(-2.5f, 4));
        for (int i = 2; i <= 5; i++) Tap(V(i - 3.5f, 4));
        Assert.False(At("Bug1").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(0, Coins);
        Tap(V(2.5f, 4));
        Assert.Equal(100, Coins);
        Host.Run(1.1f);
        Assert.Equal(-1, At("Replay").localPosition.y);
    }

    [Fact]
    public void ClayFillsNineSlotsAndPaysWhenEveryBallIsDone()
    {
        Load("7ScreenClayBall");
        var screen = Add<ODD2Screen7>("Screen");
        screen.CoinPreFab = CoinPrefab();
        screen.ClayBallIns = new List<GameObject>();
        screen.ClayImages = new[] { new ODD2Screen7.ImageSet { imageGroup = Sprites(5) }, new ODD2Screen7.ImageSet { imageGroup = Sprites(5) } };
        screen.clicks = new[] { Clip("click") };
        screen.PaneBarBtnImage = Sprites(2);
        screen.PanelBtn = Add<Image>("PanelBtn").gameObject;
        Bar();
        GameObject prefab = screen.ClayInstance = Prefab("Clay");
        prefab.tag = "Clay";
        prefab.AddComponent<SpriteRenderer>();
        // The collider starts off and the Done child is hidden, so the test can see a ball become
        // tappable and, once finished, show Done.
        prefab.AddComponent<BoxCollider>().enabled = false;
        Obj("Done", 0, 0, 0, prefab.transform).AddComponent<SpriteRenderer>().enabled = false;
        // Nine slot markers, P (1) to P (9), at x -8 to 8, 2 apart.
        for (int i = 1; i <= 9; i++) Obj("P (" + i + ")", i * 2 - 10, 0);
        Host.Step();

        // Ten selections yield only nine balls, one per slot.
        for (int i = 0; i < 10; i++) screen.ClaySelection(2);
        Assert.Equal(9, screen.ClayBallIns.Count);
        Assert.False(screen.PanelBtn.activeSelf);
        Host.Run(1.6f);
        Assert.Equal(V(0, 2), At("Bar").localPosition);
        // ClaySelection(2) draws from ClayImages[1], again counting from 1.
        Sprite[] images = screen.ClayImages[1].imageGroup;
        for (int i = 0; i < 9; i++)
        {
            GameObject ball = screen.ClayBallIns[i];
            Assert.Equal(At("P (" + (i + 1) + ")").position, ball.transform.position);
            Assert.Same(images[0], ball.GetComponent<SpriteRenderer>().sprite);
            Assert.True(ball.GetComponent<BoxCollider>().enabled);
            // Four taps step the sprite through images 1 to 4. A fifth disables the button and
            // shows Done, and only the ninth finished ball pays 100.
            for (int tap = 1; tap <= 4; tap++)
            {
                Tap(ball.transform.position);
                Assert.Same(images[tap], ball.GetComponent<SpriteRenderer>().sprite);
            }
            Assert.True(ball.GetComponent<cs2dButton>().enabled);
            Tap(ball.transform.position);
            Assert.False(ball.GetComponent<cs2dButton>().enabled);
            Assert.True(ball.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
            Assert.Equal(i == 8 ? 100 : 0, Coins);
        }
        Host.Run(1.1f);
        Assert.Equal(-1, At("Back").localPosition.y);
    }

    [Fact]
    public void SlimeChangesOnlyOnFullThreeSecondPresses()
    {
        Load("8SlimePress");
        var screen = Add<ODDPressing>("Screen");
        screen.Frist = Sprites(2);
        screen.Second = Sprites(2);
        screen.Third = Sprites(2);
        screen.CoinPreFab = CoinPrefab();
        screen.PaneBarBtnImage = Sprites(2);
        screen.PanelBtn = Add<Image>("PanelBtn").gameObject;
        Bar();
        var mix1 = Add<SpriteRenderer>("MBMix1");
        var mix2 = Add<SpriteRenderer>("MBMix2");
        Transform hand = Obj("Hand", 0, -7).transform, needle = Obj("Needle").transform;
        foreach (string n in new[] { "Hand1", "Hand2", "NextBtn", "RestBtn" }) Obj(n);
        Host.Step();

        // SelectionSlime(2) stores 2 in GameManager and shows Frist[1].
        screen.SelectionSlime(2);
        Assert.Equal(2, GameManager.Instance.ItemColorSelect);
        Assert.Same(screen.Frist[1], mix1.sprite);
        // ActiveHandCall brings the hand from y -7 to the origin and puts MBMix2 at sorting order
        // 22 with the same sprite.
        screen.gameObject.SendMessage("ActiveHandCall");
        Host.Run(1.1f);
        Assert.Equal(V(0, 0), hand.localPosition);
        Assert.Equal(22, mix2.sortingOrder);
        Assert.Same(screen.Frist[1], mix2.sprite);
        Assert.False(screen.PanelBtn.activeSelf);

        // A one-second press released early leaves the slime unchanged, with the needle at 90
        // degrees after release.
        screen.Pressing();
        Host.Run(1);
        screen.PressingUp();
        Host.Run(3.1f);
        Assert.Same(screen.Frist[1], mix1.sprite);
        Assert.Equal(Quaternion.Euler(0, 0, 90), needle.localRotation);
        // A full press of over 3 s swings the needle to -90 and moves both mixes to Second[1].
        screen.Pressing();
        Host.Run(3.1f);
        Assert.Equal(Quaternion.Euler(0, 0, -90), needle.localRotation);
        Assert.Same(screen.Second[1], mix1.sprite);
        Assert.Same(screen.Second[1], mix2.sprite);
        screen.PressingUp();
        Host.Run(1.1f);
        // The third full press reaches Third[1] and pays 100. 1.1 s later Back is at -0.7, the
        // hand is back at y -7 and MBMix2 is hidden.
        screen.Pressing();
        Host.Run(3.1f);
        Assert.Same(screen.Third[1], mix1.sprite);
        Assert.Equal(100, Coins);
        Host.Run(1.1f);
        Assert.Equal(-0.7f, At("Back").localPosition.y);
        Assert.Equal(V(0, -7), hand.localPosition);
        Assert.False(mix2.enabled);

        // ResetItems returns to Frist[1] and enables MBMix2 again, so the next full press starts
        // over at Second[1].
        screen.gameObject.SendMessage("ResetItems");
        Assert.Same(screen.Frist[1], mix1.sprite);
        Assert.True(mix2.enabled);
        screen.Pressing();
        Host.Run(3.1f);
        Assert.Same(screen.Second[1], mix1.sprite);
        // Rate is expected to log an OpenURL for the store page, and Home plays SlimePunch and
        // loads SMScene1.
        screen.Rate();
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Log);
        screen.Home();
        Assert.Equal("SlimePunch", Sound.Sfx.clip.name);
        Assert.Equal("SMScene1", ActiveScene);
    }
}
