/*
 * Shows how far a military rank has progressed through its band, along with the full rank list.
 * open takes the rank from the "militaryrank" parameter, or else from the player. UIRefresh looks
 * up the band that rank falls in, loads the current and next icons asynchronously, and sets the
 * bar and labels. It then fills the item list; once the list is built, a callback highlights the
 * item matching the current rank and scrolls to it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

//军衔信息窗口
public class MilitaryInforWindow : Window
{
    public Slider curmilitaryslider;
    public Image curmilitaryicon;
    public Image nextmilitaryicon;
    public Text minmilitary;
    public Text maxmilitary;
    public Text minName;
    public Text maxName;
    public Text militarycount;

    public ItemPanel Refreshitem;
    public ScrollRect curscroll;
    public ScrollSelectControl scrollctrl;

    private void Awake()
    {
        WindowLevel = 15;
    }

    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
        if (windowParams.Contains("militaryrank"))
        {
            // The parameter must be a boxed long for this cast to succeed.
            UIRefresh((long)windowParams["militaryrank"]);
        }
        else
        {
        UIRefresh(Player.instance.user.militaryrank); 
        }
    }
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        GetComponent<Animator>().Play(AnimatNameHid);
    }
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        GetComponent<Animator>().Play(AnimatNameHid);
    }
    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }

    public override void ChangeShowEqual()
    {
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void justShow()
    {
    }
    public override void ChangeShowHigh()
    {
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void noChangeShow()
    {
    }
    public override void close(bool playTween)
    {
        // playTween is ignored, so the window always closes without the tween.
        base.close(false);
    }
    //界面刷新
    private void UIRefresh(long militaryrank)
    {
        string curid = DataAccessor.instance.mltGetData().MilitaryIdSelect(militaryrank);
        MilitaryInfo curinfo = DataAccessor.instance.mltGetData().MilitaryGet(curid);
        // maxrank is one past the band's militaryMax; it serves as the bar's end and as the rank
        // used to look up the next band.
        long minrank = curinfo.militaryMin;
        long maxrank = curinfo.militaryMax + 1;

        // The icon stays hidden until its sprite loads; the callback checks that the Image still
        // exists, because the window can be destroyed before loading finishes.
        curmilitaryicon.enabled = false;
        TankUtils.tkuGetObjectHolderRes("icon_military",curinfo.militaryIcon,(Sprite sp)=>
        {
            if (curmilitaryicon == null)
                return;
            curmilitaryicon.enabled = true;
            curmilitaryicon.sprite = sp;
        },false);
        string maxiconstr= curinfo.militaryIcon;
        // In the top band there is no next rank, so the next icon shows the current rank's icon.
        if (DataAccessor.instance.mltGetData().MilitaryIdSelect(
            DataAccessor.instance.mltGetData().MilitaryMaxValue()) != curid)
        {
            MilitaryInfo nextinfo = DataAccessor.instance.mltGetData()
                        .MilitaryGet(DataAccessor.instance.mltGetData()
                        .MilitaryIdSelect(maxrank));
            maxiconstr = nextinfo.militaryIcon;
        }
        nextmilitaryicon.enabled = false;
        TankUtils.tkuGetObjectHolderRes("icon_military", maxiconstr, (Sprite arg) => 
        {
            if (nextmilitaryicon == null)
                return;
            nextmilitaryicon.enabled = true;
            nextmilitaryicon.sprite = arg;
        }, false);
        // The lower label is clamped to at least 0, and the upper label to at most the highest
        // rank value.
        minmilitary.text = string.Format("{0}", Mathf.Max(0, minrank));
        maxmilitary.text = string.Format("{0}",Mathf.Min(DataAccessor.instance.mltGetData().MilitaryMaxValue(), maxrank));
        // Fill fraction within the band; the numerator is cast to float to avoid integer division.
        // Example: a band of 100..199 gives maxrank 200, so rank 150 yields (150-100)/(200-100) =
        // 0.5.
        curmilitaryslider.value = (float)(militaryrank - minrank) / (maxrank - minrank);
        militarycount.text = string.Format("{0}", militaryrank);
        minName.text = Localization.Get(curinfo.militaryName);
        maxName.text = Localization.Get(
            DataAccessor.instance.mltGetData()
            .MilitaryGet(DataAccessor.instance.mltGetData()
            .MilitaryIdSelect(maxrank + 1)).militaryName);
        Refreshitem.itpRefreshItem(DataAccessor.instance.mltGetData().GetALLMilitary(), "Prefab/UI/Panel/MilitaryItem"
            , () =>
                {
                    // i is declared outside the loop so that after break it still points at the
                    // highlighted child, which the scroll below uses.
                    int i = 0;
                    for (i=0;i<Refreshitem.transform.childCount;i++)
                    {
                        MilitaryItem item=Refreshitem.transform.GetChild(i).GetComponent<MilitaryItem>();
                        if(item.curmilitaryid==curid)
                        {
                            item.BgIcon.enabled = true;
                            break;
                        }
                        else
                        {
                            item.BgIcon.enabled = false;
                        }
                    }
                scrollctrl.UpdateScrollRectPosition((Refreshitem.transform.GetChild(i)).transform.GetComponent<RectTransform>().anchoredPosition.x);
                }
            );


    }

    //返回按钮
    public void ReturnBtn()
    {
        HelperUtils.hlpPlyCloseBtnSound();
        UIManager.UIMCloseWindow(windowName);
    }
}
