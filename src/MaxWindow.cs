/*
 * A Window at level 25. When another window opens, it plays its hide animation and clears
 * canDestroy. When it is shown again, it plays its show animation and sets canDestroy back to
 * true. The no-change callbacks do nothing.
 */
using UnityEngine;


public class MaxWindow : Window {

    [HideInInspector]
    public bool canDestroy = true;

    /// <summary>
    /// The level is set in Awake, so it is already in place by the time this object's Start runs.
    /// </summary>
    void Awake() { 
        WindowLevel = 25;
    }

    #region implemented abstract members of Window

    public override void ChangeOpenOtherEqual(GameObject WillOpenObj=null)
    {
        canDestroy = false;
        GetComponent<Animator>().Play(this.AnimatNameHid);
    }

    public override void ChangeOpenOtherHigh(GameObject WillOpenObj=null)
    {
        canDestroy = false;
        GetComponent<Animator>().Play(this.AnimatNameHid);
    }

    public override void NochangeOpenOther(GameObject WillOpenObj=null)
    {
    }

    public override void ChangeShowEqual()
    {
        GetComponent<Animator>().Play(this.AnimatNameIn);
        canDestroy = true;
    }

    public override void ChangeShowHigh()
    {
        GetComponent<Animator>().Play(this.AnimatNameIn);
        canDestroy = true;
    }

    public override void noChangeShow()
    {
    }
    #endregion

    public void ReturnBtn()
    {
        HelperUtils.hlpPlyCloseBtnSound();

        // Plays the close sound first, then asks UIManager to close this window by its name.
        UIManager.UIMCloseWindow (this.windowName, true, false);
    }
}
