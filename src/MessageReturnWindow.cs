/*
 * Shows a reply window for one user: open reads the user id and name from the window parameters
 * and shows the name. sendMsg plays a sound and disables the confirm button, the cancel button and
 * the input field.
 */
using com.yd.server.app.crazytank.protocol;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MessageReturnWindow : Window
{
    //----------参数----------//
    //UI绑定
    public Text UserName;
    public InputField InputMsg;
    public Button MakesureBtn;
    public Button CanelBtn;  
    //数据绑定
    private long _userId;
    //公有方法---------------------------------
    override public void open(IDictionary windowParams)
    {
        base.open(windowParams);
        // "Id" must hold a boxed long, because the unboxing cast fails on any other type.
        _userId = (long)windowParams["Id"];
        _refreshUI((string)windowParams["Name"]);
    }
    public override void close(bool playTween)
    {
        WindowTween = TweenType.ZOOM;
        base.close(playTween);
    }
    //刷新UI
    private void _refreshUI(string userName)
    {         
        UserName.text = userName;      
    }
    public void sendMsg()
    {
        HelperUtils.hlpPlyButtonSound();       
        MakesureBtn.enabled = false;
        CanelBtn.enabled = false;
        InputMsg.enabled = false;
    }
    //关闭窗口
    public void ReturnBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMCloseWindow(windowName);
    }   
}
