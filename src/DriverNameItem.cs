/*
 * Pooled list row that shows one driver's localized name and reports its selection through a
 * toggle. itemRefresh must run before OnSelectItem or objDisable, because it fetches the Toggle
 * and attaches it to the parent ToggleGroup. Select takes the toggle state, broadcasts the driver
 * id, and switches the name between white and gray.
 */
using UnityEngine;
using UnityEngine.UI;


public class DriverNameItem : ObjectCache, IPanelItem
{
    public Text name;
    public GameObject isonObj;

    Toggle curtoggle = null;

    [HideInInspector]
    public string curDriverNo;

    bool isselect = false;
    /// <summary>
    /// Each reuse from the pool resets the scale to one and the name to the unselected gray color.
    /// </summary>
    public override void objEnable()
    {
        base.objEnable();
        this.mTrans.localScale = new Vector3(1, 1, 1);
        this.name.color = Color.gray;
    }

    public override void objDisable(Transform poolroot)
    {
        // Clearing the toggle and isselect here lets the next reuse broadcast its first selection
        // again.
        this.curtoggle.isOn = false;
        this.isselect = false;
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        DriverInfo info = (DriverInfo)value;
        if (this.curtoggle==null)
        {
            this.curtoggle = GetComponent<Toggle>();
        }
        if (this.curtoggle.group==null)
        {
            this.curtoggle.group = GetComponentInParent<ToggleGroup>();
        }
        this.curDriverNo = info.driverId;
        this.name.text = Localization.Get(info.driverName);
    }

    public void OnSelectItem()
    {
        this.curtoggle.isOn = true;
        this.name.color = Color.white;
    }

    public void Select(bool ison)
    {
        // The broadcast fires whenever the previous state was unselected, so it goes out on a
        // false-to-true change and also on a false call while already unselected; isselect is
        // updated only afterwards.
        if (!isselect)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_DRIVER_SELECT.ToString(), curDriverNo);
        }

        isselect = ison;
        if (ison)
        {
            this.name.color = Color.white;
        }
        else
        {
            this.name.color = Color.gray;
        }
    }
}
