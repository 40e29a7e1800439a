/*
 * Publishes a frame-rate figure and a text bucket for it through the static instance. Once per
 * second _FPS sets averagefps to frames since startup divided by real seconds since startup, a
 * lifetime average rather than a recent rate; e.g. 1800 frames in 60 seconds gives 30, which
 * getFPSRange reports as "30~39", and anything under 5, 0 included, as "1~4".
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
    private int FramesPerSec; // Frames drawn over the interval
    private float frequency = 1f; // The update frequency of the fps

    public int lastfps;
    public int averagefps;
    public static FPS instance;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        InvokeRepeating("_FPS", 0, 1);
    }

    private void _FPS()
    {
        averagefps = Mathf.RoundToInt((Time.frameCount / Time.realtimeSinceStartup));
    }

    public string getFPSRange()
    {
        if (averagefps >= 40) 
        {
            return ">=40";
        }
        else if (averagefps >= 30)
        {
            return "30~39";
        }
        else if (averagefps >= 20)
        {
            return "20~29";
        }
        else if (averagefps >= 10)
        {
            return "10~19";
        }
        else if (averagefps >= 5)
        {
            return "5~9";
        }
        return "1~4";
    }
}
