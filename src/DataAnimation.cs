/*
 * Loads weighted facial-emote lists from JSON and answers lookups for animation and touch states.
 * jsdInit fills the static animationInfos_ map, so every DataAnimation instance shares the same
 * data, and it must run before any lookup. An AnimState or TouchState is first turned into a
 * prefixed key through one of the two static maps. That key then either finds a sound by emote id,
 * or is used to draw an emote at random, weighted by each entry's weight against a roll from 1 to
 * 1000.
 */
using System.Collections.Generic;

public class DataAnimation : JsonDataObjBase
{
    /// <summary>
    /// This is the top of the random roll that each list's weights are measured against. If a
    /// list's weights sum to less than 1000, some rolls match no entry and the caller's default is
    /// kept. For example, weights 600 and 300 leave rolls 901 to 1000 unmatched.
    /// </summary>
    private const int EmoteBaseWeight = 1000;
    /// <summary>
    /// This prefix is prepended to every value in both state maps and stripped again by
    /// mamGetEnumValue.
    /// </summary>
    private const string speicalPrefix = "baby@";

    /// <summary>
    /// Each list is keyed by the top-level JSON key, and its order is the order of the JSON array,
    /// which matters for cumulative weight selection.
    /// </summary>
    private static Dictionary<string, List<EmoteInfo>> animationInfos_ = new Dictionary<string, List<EmoteInfo>>();

    /// <summary>
    /// States missing from this map make the AnimState overloads return empty strings and false.
    /// </summary>
    public static Dictionary<AnimState, string> ANIMATION_ID_TO_KEY = new Dictionary<AnimState, string>()
    {
        { AnimState.STAND_ILDE2, speicalPrefix + "standxianzhi" },
        { AnimState.IDLE, speicalPrefix + "daiji1" },
        { AnimState.IDLE2, speicalPrefix + "daiji2" },
        { AnimState.NURSE1, speicalPrefix + "nurse1" },
        { AnimState.NURSE2, speicalPrefix + "nurse2" },
        { AnimState.NURSE3, speicalPrefix + "nurse3" },
        { AnimState.EAT, speicalPrefix + "eat" },
        { AnimState.BATH, speicalPrefix + "clean" },
        { AnimState.TOY_BEAR, speicalPrefix + "toy_bear" },
        { AnimState.TOY_DUCK, speicalPrefix + "toy_duck" },
        { AnimState.TOY_BUBBLE, speicalPrefix + "toy_Bubble" },
        { AnimState.DIAPER, speicalPrefix + "diaper1" },
        { AnimState.DIAPER2, speicalPrefix + "diaper2" },
        { AnimState.STAND, speicalPrefix + "stand" },
        { AnimState.DIZZY, speicalPrefix + "Dizzy" }
    };

    /// <summary>
    /// A touch missing from this map makes anmGetEmoteIdByTouchId return MorphState.NONE.
    /// </summary>
    private static Dictionary<TouchState, string> TOUCH_ID_TO_KEY = new Dictionary<TouchState, string>()
    {
        { TouchState.TOUCH_BODY, speicalPrefix + "touchbody" },
        { TouchState.TOUCH_FOOT_L, speicalPrefix + "touchfootl" },
        { TouchState.TOUCH_FOOT_R, speicalPrefix + "touchfootr" },
        { TouchState.TOUCH_HAND_L, speicalPrefix + "touchhandl" },
        { TouchState.TOUCH_HAND_R, speicalPrefix + "touchhandr" },
        { TouchState.TOUCH_HEAD, speicalPrefix + "touchhead" }
    };

    /// <summary>
    /// Each property value must be a JSON array whose entries carry facial, weight, sound and
    /// sound_loop. All four fields are read before the weight check, so even skipped entries must
    /// have them.
    /// </summary>
    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
    {
        foreach (KeyValuePair<string, object> kvp in jsd)
        {
            List<EmoteInfo> emoteInfos = new List<EmoteInfo>();
            SimpleJson.JsonArray jsa = kvp.Value as SimpleJson.JsonArray;
            for (int i = 0; i < jsa.Count; i++)
            {
                string emoteKey = ((SimpleJson.JsonObject)jsa[i])["facial"].ToString();
                string weightValue = ((SimpleJson.JsonObject)jsa[i])["weight"].ToString();
                string soundKey = ((SimpleJson.JsonObject)jsa[i])["sound"].ToString();
                // Loop is true only when the text is exactly "1".
                bool loop = ((SimpleJson.JsonObject)jsa[i])["sound_loop"].ToString().Equals("1");
                if (string.IsNullOrEmpty(weightValue))
                {
                    continue;
                }
                // int.Parse throws a FormatException on non-numeric weight text.
                int weight = int.Parse(weightValue);
                emoteInfos.Add(new EmoteInfo(emoteKey, weight, soundKey, loop));
            }
            // Assigning by key replaces any list loaded earlier under the same key, while keys
            // absent from this data keep their old lists.
            animationInfos_[((string)kvp.Key)] = emoteInfos;
        }
    }

    public string mamGetSpecialId(string id)
    {
        return string.Format("{0}{1}", speicalPrefix, id);
    }

    public T mamGetEnumValue<T>(string id, bool addedPrefix = true)
    {
        if (addedPrefix)
        {
            // Replace removes every occurrence of the prefix, not only a leading one, before the
            // case-sensitive Enum.Parse. That parse throws ArgumentException when no enum member
            // matches.
            id = id.Replace(speicalPrefix, string.Empty);
        }

        return (T)System.Enum.Parse(typeof(T), id);
    }

    /// <summary>
    /// Returns an empty string when the state is unmapped or no emote in its list has the given id.
    /// </summary>
    public string anmGetSoundKey(AnimState animationId, string emoteId)
    {
        string animationKey;
        string soundKey = string.Empty;

        if (ANIMATION_ID_TO_KEY.TryGetValue(animationId, out animationKey))
        {
            soundKey = anmGetSoundKey(animationKey, emoteId);
        }

        return soundKey;
    }

    /// <summary>
    /// The indexer throws KeyNotFoundException for a key jsdInit never loaded, and the first emote
    /// with a matching id wins.
    /// </summary>
    public string anmGetSoundKey(string animationKey, string emoteId)
    {
        string soundKey = string.Empty;
        List<EmoteInfo> emoteInfos = animationInfos_[animationKey];

        foreach (var emoteInfo in emoteInfos)
        {
            if (emoteInfo.emoteKey == emoteId)
            {
                soundKey = emoteInfo.soundKey;
                break;
            }
        }

        return soundKey;
    }

    public void anmGetEmoteIdByAnimationId(AnimState animationId, out string emoteId, out string soundKey, out bool loop)
    {
        emoteId = string.Empty;
        soundKey = string.Empty;
        loop = false;
        string animationKey;

        if (ANIMATION_ID_TO_KEY.TryGetValue(animationId, out animationKey))
        {
            anmGetEmoteIdByAnimationKey(animationKey, out emoteId, out soundKey, out loop);
        }
    }

    public void anmGetEmoteIdByAnimationKey(string animationKey, out string emoteId, out string soundKey, out bool loop)
    {
        // just in case
        emoteId = "emote_common1";
        soundKey = string.Empty;
        loop = false;
        List<EmoteInfo> emoteInfos;

        if (!string.IsNullOrEmpty(animationKey) && animationInfos_.TryGetValue(animationKey, out emoteInfos))
        {
            // The int overload of Random.Range excludes its maximum, so the roll falls in 1 to
            // 1000 inclusive.
            int baseWeight = UnityEngine.Random.Range(1, EmoteBaseWeight + 1);
            int tmp = 0;

            // With weights 200, 500 and 300, a roll of 150 picks the first entry, 650 picks the
            // second (200+500=700 ≥ 650), and 950 picks the third.
            foreach (var emoteInfo in emoteInfos)
            {
                tmp += emoteInfo.weight;
                if (baseWeight <= tmp)
                {
                    emoteId = emoteInfo.emoteKey;
                    soundKey = emoteInfo.soundKey;
                    loop = emoteInfo.loop;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// This uses the same weighted draw, but the chosen emote key, with its prefix stripped, is
    /// parsed into a MorphState. A touch that is mapped but whose key was never loaded throws
    /// KeyNotFoundException.
    /// </summary>
    public MorphState anmGetEmoteIdByTouchId(TouchState touchId)
    {
        string animationKey;

        if (!TOUCH_ID_TO_KEY.TryGetValue(touchId, out animationKey))
        {
            return MorphState.NONE;
        }

        List<EmoteInfo> emoteInfos = animationInfos_[animationKey];
        int baseWeight = UnityEngine.Random.Range(1, EmoteBaseWeight + 1);
        int tmp = 0;

        foreach (var emoteInfo in emoteInfos)
        {
            tmp += emoteInfo.weight;
            if (baseWeight <= tmp)
            {
                return mamGetEnumValue<MorphState>(emoteInfo.emoteKey);
            }
        }

        // This line is reached when the list is empty or the roll exceeds the sum of its weights.
        return MorphState.NONE;
    }
}
