/*
 * Loads the eight config tables in the private constructor, the first time Instance is used. Each
 * table is read from <name>.json under the streaming path and parsed with the protobuf JSON
 * parser.
 */
using System.IO;
using Google.Protobuf;
using UFramework;

/// <summary>
/// The config tables, each read once from StreamingAssets/&lt;name&gt;.json (protobuf JSON).
/// </summary>
public class ProtobufMsg
{
    private static ProtobufMsg instance;
    public static ProtobufMsg Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ProtobufMsg();
            }
            return instance;
        }
    }

    public HOUSE_ARRAY house;
    public ACHIEVE_ARRAY achieve;
    public SITE_ARRAY site;
    public LEVEL_ARRAY level;
    public SOUND_ARRAY sound;
    public GARBAGE_ARRAY garbage;
    public PERSON_ARRAY person;
    public LANGUAGE_ARRAY language;

    private ProtobufMsg()
    {
        house = Load<HOUSE_ARRAY>("house");
        achieve = Load<ACHIEVE_ARRAY>("achieve");
        site = Load<SITE_ARRAY>("site");
        level = Load<LEVEL_ARRAY>("level");
        sound = Load<SOUND_ARRAY>("sound");
        garbage = Load<GARBAGE_ARRAY>("garbage");
        person = Load<PERSON_ARRAY>("person");
        language = Load<LANGUAGE_ARRAY>("language");
    }

    static T Load<T>(string name) where T : IMessage<T>, new()
    {
        string path = FilePathDefine.GetStreamingPath() + "/" + name + ".json";
        // A missing file or bad JSON throws here, inside the constructor. The instance then stays
        // null, so the next access to Instance tries every load again.
        return JsonParser.Default.Parse<T>(File.ReadAllText(path));
    }
}
