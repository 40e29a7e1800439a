/*
 * A pooled row for one Chat. It shows the name and the time since the chat, broadcasts the message
 * with the row's world y when clicked, and opens a reply window with the chat's name and guid.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class MessageItem : ObjectCache, IPanelItem
{
    public Text title;
    public Text time;

    Chat curChat;
    
    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    public void itemRefresh(object value)
    {
        Chat temChat = (Chat)value;
        curChat = temChat;
        title.text = temChat.name;
        // Server milliseconds are divided down to seconds first, because time is in seconds.
        time.text = HelperUtils.hlpGetPassTimeFormat((int)(Player.instance.plyGetCurSeverTime() / 1000 - temChat.time));
    }

    public void OnClickItem()
    {
        if (curChat != null)
        {
            Messenger.Broadcast<string,float>(GameEvents.EVT_CHAT_CONTENT_SHOW.ToString(),curChat.message,mTrans.position.y);
        }
    }
    public void DelChat()
    {
        HelperUtils.hlpPlyButtonSound();
    }

    public void ReturnChat()
    {
        HelperUtils.hlpPlyButtonSound();
        // curChat comes from itemRefresh, so this must run after a refresh.
        UIManager.UIMShowWindow("MessageReturnWindow",new Dictionary<string, object>(){{"Name", curChat.name},{"Id", curChat.guid}});
    }
}
