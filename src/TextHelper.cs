/*
 * Recolours a Text, its Shadow or an Image from one shared palette by index, for use from UI
 * events. An index outside colorList throws an IndexOutOfRangeException.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextHelper : MonoBehaviour {

    [SerializeField]
    private Text text;
    [SerializeField]
    private Shadow shadow;

    [SerializeField]
    private Image image;

    public Color[] colorList;

    public void onSetTextColor(int colorIdx) {
        text.color = colorList[colorIdx];
    }

    public void onSetShadowColor(int colorIdx) {
        shadow.effectColor = colorList[colorIdx];
    }

    public void onSetImageColor(int colorIdx) {
        image.color = colorList[colorIdx];
    }
}
