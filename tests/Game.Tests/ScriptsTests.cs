/*
 * Unit checks on standalone pieces: the protobuf SUPERSTAR_ARRAY message, the disposal of a
 * render-texture input, the FPS counter's averaging and label, and AutoText's line breaking. Stars
 * builds a message with one item for each given ID, in order.
 */
using Google.Protobuf;
using UFramework;
using UnityEngine;
using UnityEngine.Recorder;
using UnityEngine.UI;
using Xunit;

public class ScriptsTests : GameTest
{
    static SUPERSTAR_ARRAY Stars(params int[] ids)
    {
        var array = new SUPERSTAR_ARRAY();
        foreach (int id in ids)
        {
            array.Items.Add(new SUPERSTAR { ID = id });
        }
        return array;
    }

    [Fact]
    public void SuperstarArrayRoundTripsClonesAndMerges()
    {
        SUPERSTAR_ARRAY stars = Stars(3, 0, 7);
        Assert.Equal(stars, SUPERSTAR_ARRAY.Parser.ParseFrom(stars.ToByteArray()));

        SUPERSTAR_ARRAY clone = stars.Clone();
        clone.Items.Add(new SUPERSTAR { ID = 9 });
        Assert.Equal(3, stars.Items.Count);

        // Merging appends repeated items, so ID 3 is added a second time rather than replacing the
        // first one.
        stars.MergeFrom(Stars(3));
        Assert.Equal(new[] { 3, 0, 7, 3 }, System.Linq.Enumerable.Select(stars.Items, s => s.ID));
    }

    class TextureInput : BaseRenderTextureInput
    {
    }

    /// <summary>
    /// Dispose clears the output texture and, because that texture was active, the active slot too;
    /// a later ReleaseBuffer that holds nothing leaves another active texture in place.
    /// </summary>
    [Fact]
    public void RenderTextureInputReleasesItsBufferOnDispose()
    {
        var texture = new RenderTexture();
        RenderTexture.active = texture;
        var input = new TextureInput { outputRT = texture };

        input.Dispose();
        Assert.Null(input.outputRT);
        Assert.Null(RenderTexture.active);

        var other = new RenderTexture();
        RenderTexture.active = other;
        input.ReleaseBuffer();
        Assert.Same(other, RenderTexture.active);
    }

    [Fact]
    public void FpsAveragesHalfSecondSamplesStartsOverAfter61AndShowsItsLabel()
    {
        Host.Boot(saveDir);
        FPS fps = PlanMgr.Instance.fps;
        // A sample closes every 0.5 s: 2 frames read 4, then 1 frame reads 2, averaging 3.
        // Fifty-nine more samples bring the count to 61, and the next sample, 4 frames in 0.5 s,
        // reads 8 on its own, so the average has started over.
        Frames(2, 0.25f);
        Assert.Equal(4, fps.fps);
        Frames(1, 0.5f);
        Assert.Equal(3, fps.fps);

        Frames(59, 0.5f);
        Frames(4, 0.125f);
        Assert.Equal(8, fps.fps);
        Assert.Contains("FPS     8", GUI.labels);
    }

    [Fact]
    public void AutoTextBreaksBeforeAFullWidthCommaThatOverflows()
    {
        var go = new GameObject("text", typeof(RectTransform));
        Text text = go.AddComponent<Text>();
        text.fontSize = 10;
        text.text = "一二三四，五六七，八";
        text.rectTransform.sizeDelta = new Vector2(40, 20);
        go.AddComponent<AutoText>();

        // With four 10 px characters to a 40 px line, the fifth character, a full-width comma,
        // would open line two, so a space after the second character carries 三四 down with it.
        Frames(1);
        Assert.Equal("一二 三四，五六七，八", text.text);
    }
}
