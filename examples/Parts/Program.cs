/*
 * Drives three pieces of the game scripts from the command line, picked by the first argument: a
 * protobuf round trip of SUPERSTAR_ARRAY, one frame of AutoText on a sized Text, and Dispose on a
 * render-texture input. Each case prints what it observed.
 */
using System;
using System.Linq;
using Google.Protobuf;
using UFramework;
using UnityEngine;
using UnityEngine.Recorder;
using UnityEngine.UI;

/// <summary>
/// The parts of the scripts that the game never reaches, each driven as its host would:
/// `superstar ID...`, `autotext WIDTH TEXT` and `recorder` (see README).
/// </summary>
public static class Program
{
    /// <summary>
    /// An empty subclass, so BaseRenderTextureInput's own Dispose can be run with nothing but
    /// outputRT set.
    /// </summary>
    class TextureInput : BaseRenderTextureInput
    {
    }

    public static void Main(string[] args)
    {
        // No arguments give the empty string, which reaches the usage line.
        switch (args.Length > 0 ? args[0] : "")
        {
            case "superstar":
                var stars = new SUPERSTAR_ARRAY();
                for (int i = 1; i < args.Length; i++)
                {
                    // Each argument after the first becomes one item; int.Parse throws on text
                    // that is not a whole number.
                    stars.Items.Add(new SUPERSTAR { ID = int.Parse(args[i]) });
                }
                byte[] bytes = stars.ToByteArray();
                // BitConverter.ToString prints the bytes as dash-separated hex pairs; with no IDs
                // the message is 0 bytes long.
                Console.WriteLine(bytes.Length + " bytes: " + BitConverter.ToString(bytes));
                SUPERSTAR_ARRAY parsed = SUPERSTAR_ARRAY.Parser.ParseFrom(bytes);
                Console.WriteLine("parsed " + parsed.Items.Count + " items, IDs: "
                    + string.Join(" ", parsed.Items.Select(s => s.ID)));
                break;
            // Any other count of arguments falls through to the usage line.
            case "autotext" when args.Length == 3:
                var go = new GameObject("Text", typeof(RectTransform));
                Text text = go.AddComponent<Text>();
                text.text = args[2];
                text.fontSize = 10;
                // Invariant culture, so a width such as 12.5 parses the same on every locale; the
                // height stays 20.
                text.rectTransform.sizeDelta = new Vector2(float.Parse(args[1],
                    System.Globalization.CultureInfo.InvariantCulture), 20);
                go.AddComponent<AutoText>();
                // One frame is stepped, so whatever AutoText does on that frame shows in the
                // printed text.
                PlayerLoop.Step(1 / 60f);
                Console.WriteLine(text.text);
                break;
            case "recorder":
                var texture = new RenderTexture();
                var input = new TextureInput { outputRT = texture };
                RenderTexture.active = texture;
                Console.WriteLine("before: outputRT set " + (input.outputRT != null)
                    + ", active is it " + (RenderTexture.active == texture));
                input.Dispose();
                Console.WriteLine("after Dispose: outputRT null " + (input.outputRT == null)
                    + ", active null " + (RenderTexture.active == null));
                break;
            default:
                Console.WriteLine("usage: superstar ID... | autotext WIDTH TEXT | recorder");
                break;
        }
    }
}
