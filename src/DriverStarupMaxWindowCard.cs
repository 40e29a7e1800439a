/*
 * Bottom slot of the star-up screen that shows one picked driver's head icon, its count when above
 * one, and a delete button. RefreshCard with no arguments empties the slot. DelCardCount lowers
 * the count by one, redraws the slot, and broadcasts the new count so the screen can update its
 * map.
 */
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;
public class DriverStarupMaxWindowCard : MonoBehaviour
{
    public Image DriverCardIcon;
    public GameObject DriverCardIconBg;
    public Text DriverCardCount;
    public GameObject ExpCardDel;


    int CurCount;
    string CurCardNo;
    string curCardId;


    public void RefreshCard(string CardId = null, int Count = 0)
    {
        this.CurCount = Count;
        this.curCardId = CardId;
        Driver[] drivers = Player.instance.drcHandle.drcGetDrivers();
        for (int i = 0; i < drivers.Length; i++)
        {
            if (drivers[i].id == this.curCardId)
            {
                // CurCardNo is assigned only on a match and never cleared, so an empty refresh
                // keeps the previous number; the Count > 0 test below is what hides the slot in
                // that case.
                CurCardNo = drivers[i].driverno;           
            }
        }
        this.DriverCardIconBg.SetActive(false);
        this.DriverCardIcon.enabled = false;
        this.ExpCardDel.SetActive(false);
        this.DriverCardCount.enabled = false;
        if (CurCardNo != null && Count > 0)
        {
            this.ExpCardDel.SetActive(true);
            // A count of 1 shows only the icon; the number appears from 2 upward.
            if (Count > 1)
            {
                this.DriverCardCount.text = Count.ToString();
                this.DriverCardCount.enabled = true;
            }
            else
            {
                this.DriverCardCount.enabled = false;
            }
            string iconname = DataAccessor.instance.driverGetData().driverGet(CurCardNo).driverHead;
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_driver" + "",iconname, new Callback<Sprite>((icon) =>
            {
                if (this.DriverCardIcon == null)
                    return;

                this.DriverCardIcon.sprite=icon;

            }));
            this.DriverCardIcon.enabled = true;
            this.DriverCardIconBg.SetActive(true);
        }
        else
        {           
            this.DriverCardIcon.enabled = false;
            this.DriverCardIconBg.SetActive(false);
        }
    }

    public void DelCardCount()
    {
        HelperUtils.hlpPlyButtonSound();

        // Slots at zero or without an id ignore the tap; otherwise a count of 1, for example,
        // becomes 0, the slot empties, and the screen drops the entry.
        if (this.curCardId != null && this.CurCount > 0)
        {
            this.CurCount--;
            this.RefreshCard(this.curCardId, this.CurCount);
            
            Messenger.Broadcast<string, int>(GameEvents.EVT_DRIVER_STARUP_CHOOSE_DEL.ToString(),this.curCardId,this.CurCount);
        }
    }
}
