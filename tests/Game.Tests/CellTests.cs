using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CellTests : Play
{
    static T Part<T>(GameObject parent, string name) where T : Component
    {
        var g = new GameObject(name);
        // Parenting first puts the child under an inactive cell, so the added component is not
        // woken until the cell itself is activated.
        g.transform.SetParent(parent.transform, false);
        return g.AddComponent<T>();
    }

    /// <summary>
    /// Writes a fixed byte sequence and returns it as a file URL, so picture loading needs no
    /// network; the tests expect a 3 by 2 texture from it.
    /// </summary>
    static string Png()
    {
        string path = Path.Combine(Application.persistentDataPath, "face.png");
        File.WriteAllBytes(path, new byte[] { 0x89, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 3, 0, 0, 0, 2, 8, 6, 0, 0, 0 });
        return "file://" + path;
    }

    static Sprite Downloaded(GameObject imageCanvas)
    {
        // Frames run for up to five seconds of real time until a sprite appears; on timeout null
        // comes back and the caller fails.
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (clock.ElapsedMilliseconds < 5000 && imageCanvas.GetComponent<Image>().overrideSprite == null) Engine.Frame();
        return imageCanvas.GetComponent<Image>().overrideSprite;
    }

    static LeaderBoardCell Cell(bool tick, bool heartOn, string forId)
    {
        var g = new GameObject("Cell");
        g.SetActive(false);
        LeaderBoardCell c = g.AddComponent<LeaderBoardCell>();
        (c.RankText, c.NameText, c.ScoreText) = (Part<Text>(g, "Rank"), Part<Text>(g, "Name"), Part<Text>(g, "Score"));
        c.imageCanvas = Part<Image>(g, "Picture").gameObject;
        c.HeartButton = Part<Button>(g, "HeartButton");
        (c.Heart, c.OkImage) = (Part<Image>(g, "Heart").gameObject, Part<Image>(g, "Tick").gameObject);
        (c.CheckButtonOrImage, c.HeartOn, c.created_By_user_id, c.created_for_user_id) = (tick, heartOn, "me", forId);
        g.SetActive(true);
        return c;
    }

    [Fact]
    public void ALeaderboardCellShowsDetailsPictureAndHeartOrTick()
    {
        LeaderBoardCell heart = Cell(false, true, "you"), tick = Cell(true, true, "you"), off = Cell(false, false, "you"), mine = Cell(false, true, "me");
        // One frame lets the cells start before their heart and tick icons are checked.
        Engine.Frame();
        Assert.True(heart.Heart.activeSelf && !heart.OkImage.activeSelf);
        Assert.True(tick.OkImage.activeSelf && !tick.Heart.activeSelf);
        Assert.False(off.Heart.activeSelf || off.OkImage.activeSelf || mine.Heart.activeSelf || mine.OkImage.activeSelf);
        heart.TapTosendLife();
        Assert.True(heart.OkImage.activeSelf && !heart.Heart.activeSelf);
        (heart.rank, heart.name) = (4, "Kim");
        heart.SetDetails();
        Assert.Equal(("4", "Kim"), (heart.RankText.text, heart.NameText.text));
        heart.ProfileImageUrl = Png();
        heart.SetImage();
        Sprite picture = Downloaded(heart.imageCanvas);
        Assert.Equal((3, 2), (picture.texture.width, picture.texture.height));
        heart.gameObject.SetActive(false);
        // Any Destroy call is carried out at the end of a frame, so a frame runs before checking
        // that the deactivated cell is gone.
        Engine.Frame();
        Assert.False(heart.gameObject);
        LeaderBoardCell lost = Cell(false, true, "you");
        lost.ProfileImageUrl = "file:///nowhere/face.png";
        GLog.debug = true;
        try
        {
            lost.SetImage();
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < 300) Engine.Frame(0f);
        }
        finally { GLog.debug = false; }
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(log.ToString(), "Unable to extrace Image"));
    }

    [Fact]
    public void ALifeCellShowsTheSenderAndRedeemsItsLives()
    {
        Start();
        BoosterStore.SetLivesBalance("Lives", 2);
        var g = new GameObject("LifeCell");
        g.SetActive(false);
        LifecCellController c = g.AddComponent<LifecCellController>();
        c.user_name = Part<Text>(g, "UserName");
        c.imageCanvas = Part<Image>(g, "Picture").gameObject;
        c.reedemlifeButton = Part<Button>(g, "RedeemButton");
        (c.name_of_sender, c.lifeAmount, c.profileImageUrl) = ("Lee", 2, Png());
        g.SetActive(true);
        c.SetCelldata();
        c.SetImage();
        Assert.Equal("Lee", c.user_name.text);
        Assert.Equal(3, Downloaded(c.imageCanvas).texture.width);
        Assert.True(Engine.Click("RedeemButton"));
        Engine.Frame();
        // The starting balance of 2 plus the sender's 2 lives gives 4.
        Assert.Equal(4, BoosterStore.GetLivesBalance("Lives"));
        Assert.False(g);
    }

    [Fact]
    public void AParticleEffectDrawsOnItsLayerAndIsDestroyedAfterItsLifetime()
    {
        GameObject Effect(bool kill)
        {
            var g = new GameObject("Effect");
            g.SetActive(false);
            (g.AddComponent<ParticleSystem>().duration, g.GetComponent<ParticleSystem>().startLifetime) = (1f, 0.5f);
            g.AddComponent<Renderer>();
            ParticleEffect e = g.AddComponent<ParticleEffect>();
            (e.sortingLayer, e.sortingOrder, e.killAfterLifetime) = ("Effects", 3, kill);
            g.SetActive(true);
            return g;
        }
        GameObject once = Effect(true), kept = Effect(false);
        // At 30 frames a second, 1.4 and then 1.6 seconds lie either side of 1.5, the set duration
        // plus start lifetime.
        Engine.Run(1.4f);
        Assert.Equal(("Effects", 3), (once.GetComponent<Renderer>().sortingLayerName, once.GetComponent<Renderer>().sortingOrder));
        Assert.True(once);
        Engine.Run(0.2f);
        Assert.False(once);
        Assert.True(kept);
    }
}
