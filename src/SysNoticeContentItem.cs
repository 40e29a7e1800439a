/*
 * Shows one section of a system notice: an optional title and a list of content lines, each passed
 * to a sub-panel either as plain text or as a list of item icons. Lines wrapped in "(((" and ")))"
 * are read as items, and all other lines as text.
 */
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;
using System.Collections.Generic;

public class SysNoticeContentItem : ObjectCache,IPanelItem {

    public GameObject Title;
    public GameObject Content;

    public Text Title_text;
    public ItemPanel TextItemPanel;

	public override void objEnable ()
	{
		base.objEnable ();
		mTrans.localScale = Vector3.one;
	}
	public override void objDisable (Transform poolroot)
	{
		base.objDisable (poolroot);
	}
    //刷新UI
    public void itemRefresh(object notices)
    {
        ShowSysNoticeContent.activesysnotice activesysnotice = (ShowSysNoticeContent.activesysnotice)notices;

        // A null or empty title hides the title object.
        if (string.IsNullOrEmpty(activesysnotice.title))
        {
            Title.SetActive(false);
        }
        else
        {
            Title.SetActive(true);
            Title_text.text = activesysnotice.title;
        }
        if (activesysnotice.contents.Count>0)
        {
            Content.SetActive(true);
            //判断是不是物品
            List<ShowSysNoticeContent.sysNoticeContentItemInfo> ItemDataList = new List<ShowSysNoticeContent.sysNoticeContentItemInfo>();
          
            for (int i = 0; i < activesysnotice.contents.Count; i++)
            {
               ShowSysNoticeContent.sysNoticeContentItemInfo item;
               item.iconscontent = new List<ShowSysNoticeContent.sysnoticeiconitemcntentinfo>();
               string x = null;
               string y = null;

               // Strings shorter than three characters leave x and y null, so they are treated as
               // text.
               if (activesysnotice.contents[i].Length >= 3)
               {
                   x = activesysnotice.contents[i].Substring(0,3);
                   y = activesysnotice.contents[i].Substring(activesysnotice.contents[i].Length - 3, 3);
               }
               // An item line holds comma-separated entries of the form id*count*time; e.g.
               // "(((a*2*0,b*1*3600)))" gives two icons, a with count 2 and time 0, and b with
               // count 1 and time 3600. Each entry needs all three parts.
               if (x == "((("&& y == ")))")
                {
                    //是物品 x y
                    item.textcontent=null;
                   

                    // Drops the three-character markers at both ends before splitting.
                    string o = activesysnotice.contents[i].Remove(0,3);
                    string Z = o.Remove(o.ToCharArray().Length - 3,3);
                    string[] a = Z.Split(',');
                    for (int j = 0; j < a.Length; j++)
                    {
                        string[] b = a[j].Split('*');
                        ShowSysNoticeContent.sysnoticeiconitemcntentinfo iconitem;
                        iconitem.itemid = b[0];
                        iconitem.count = HelperUtils.hlpObjectToInt(b[1]);
                        iconitem.time = HelperUtils.hlpObjectToInt(b[2]);
                        item.iconscontent.Add(iconitem);
                    }
                }
                else
                {
                    //不是物品

                    item.textcontent = activesysnotice.contents [i];
                }
               ItemDataList.Add(item);
            }
                TextItemPanel.itpRefreshItem(ItemDataList, "Prefab/UI/Panel/SysNoticeContentItem_textitem");
        }
        else
        {
            // With no content lines the content area is hidden and the sub-panel is not refreshed.
            Content.SetActive(false);
        }


    }

}
