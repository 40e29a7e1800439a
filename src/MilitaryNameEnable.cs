/*
 * Enables the rank name Text when textMlilitaryNameEnable is called.
 */
using UnityEngine;
using UnityEngine.UI;

//军衔名字显示
public class MilitaryNameEnable : MonoBehaviour {

    public Text militaryName; 
    public void textMlilitaryNameEnable()
    {
        militaryName.enabled = true;
    }
}
