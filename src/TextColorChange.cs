/*
 * Switches this object's Text between dark grey with its Shadow on (true) and white with the
 * Shadow off (false).
 */
using UnityEngine;
using UnityEngine.UI;

public class TextColorChange : MonoBehaviour
{
    public void ChangeColor(bool ison)
    {

        if (ison == true)
        {
            // Each channel is 0x2c / 255, about 0.17.
            GetComponent<Text>().color = new Color(0x2c / 255f, 0x2c / 255f, 0x2c / 255f);
            GetComponent<Shadow>().enabled = true;
        }
        else
        {
            GetComponent<Text>().color = Color.white;
            GetComponent<Shadow>().enabled = false;
        }
    }

}
