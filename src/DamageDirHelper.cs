using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rotates an on-screen marker to point toward where damage came from, relative to the player's
/// facing.
/// </summary>
public class DamageDirHelper : MonoBehaviour
{
    public Image damageDir;
    Transform mTrans;

    // Use this for initialization
    void Awake()
    {
        mTrans = transform;
    }

    void Start()
    {
        // Starts hidden; the alpha fade leaves the image active so Show can fade it back in.
        damageDir.CrossFadeAlpha(0, 0.1f, true);
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Shows the target direction what causes damage
    /// </summary>
    /// <param name="target">targetobject position/transform</param>
    /// <param name="player">player object position/transform</param>
    public void Show(Transform target, Transform player)
    {
        if (target == null || player == null)
        {
            return;
        }
        // A new hit restarts the hide timer, so the marker stays up for 1.5 s after the latest
        // hit.
        CancelInvoke("Hide");

        Vector3 direction = target.position - player.position;
        float angle = Vector3.Angle(player.forward, direction);

        // The sign of the cross product's y tells left from right, since Vector3.Angle is always 0
        // to 180.
        float cross = Vector3.Cross(player.forward, direction).y;

        mTrans.localEulerAngles = new Vector3(0, 0, cross > 0 ? (-angle) : angle);

        damageDir.CrossFadeAlpha(1, 0.5f, true);

        Invoke("Hide", (1.5f));
    }

    void Hide()
    {
        damageDir.CrossFadeAlpha(0, 0.2f, true);
    }
}
