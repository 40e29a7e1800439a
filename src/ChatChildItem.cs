/*
 * Fills one legion chat line from a ChatLegionItemData: the sender name in orange with a colon,
 * the country flag, and the message text.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChatChildItem : MonoBehaviour
{
    public Text nameTx, contentTx;
    public Image countryIcon;
    private long guid;
    private ChatLegionItemData clegData;

    public void itemRefresh_Legion(object value)
    {
        ChatLegionItemData chat = (ChatLegionItemData)value;
        clegData = chat;
        guid = clegData.guid;
        nameTx.gameObject.SetActive(true);
        nameTx.text = string.Format("<color=#ffbb00>{0}</color>", clegData.name) + ":";
        countryIcon.gameObject.SetActive(true);
        // The icon stays hidden until the flag sprite loads, and the callback skips the assignment
        // if the icon was destroyed meanwhile.
        countryIcon.enabled = false;
        TankUtils.tkuLoadFlag(clegData.curCountry, delegate (Sprite arg1) {
            if (countryIcon == null)
            {
                return;
            }
            countryIcon.sprite = arg1;
            countryIcon.enabled = true;
        });

        contentTx.text = clegData.content;
    }
}
