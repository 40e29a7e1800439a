/*
 * Lua-facing wrappers that forward window and panel requests to UIManager. Before forwarding, they
 * turn Lua tables into C# dictionaries or reward lists and wrap Lua functions as callbacks. Each
 * method disposes the Lua objects it receives, either inside a callback given to UIManager or
 * right after the forwarding call. Each wrapped Lua function is disposed after its first call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

namespace LuaFramework
{
    public class PanelManager : Manager
    {
        //创建Panel
        public void CreatePanel(string windowName, LuaTable ctrlLua = null, IDictionary windowParams = null, 
            LuaTable luaWindowParams = null, WindowType winType = WindowType.WT_WINDOW, int updateIfExist = 0, TweenType tweenType = TweenType.ZOOM
            , bool isTutorial = false, bool pointanywhere = true)
        {
            // luaWindowParams is passed to UIManager as the last argument and disposed in the
            // GameObject callback, so it stays alive until that callback runs; the callback
            // ignores the GameObject it receives.
            UIManager.UIMShowWindow(windowName, windowParams, WindowType.WT_WINDOW, tweenType, false, true, true, updateIfExist, (GameObject arg1) => 
            {
                // Assigning null to the captured variable is seen by this lambda, so the check
                // also covers a second run after disposal, not only a caller passing no table.
                if (luaWindowParams != null)
                {
                    luaWindowParams.Dispose();
                    luaWindowParams = null;
                }
            }, ctrlLua, pointanywhere, isTutorial, luaWindowParams);
        }
        public void CreatePanel2(string windowName, LuaTable ctrlLua = null, LuaTable luaWindowParams = null,
            WindowType winType = WindowType.WT_WINDOW, int updateIfExist = 0)
        {
            IDictionary windowParams = null;
            // The Lua table is read twice: as a dict table converted to a string-to-string
            // dictionary for windowParams, and unchanged as the final UIMShowWindow argument.
            var dictTable = luaWindowParams != null ? luaWindowParams.ToDictTable() : null;
            if (dictTable != null)
            {
                windowParams = dictTable.ToDictionary<string,string>();
            }

            UIManager.UIMShowWindow(windowName, windowParams, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, updateIfExist, (GameObject arg1) => 
            {
                
            }, ctrlLua, true, false, luaWindowParams);

            // Unlike CreatePanel, the Lua table and its dict-table view are disposed as soon as
            // UIMShowWindow returns, not in the empty completion callback.
            if (luaWindowParams != null)
            {
                luaWindowParams.Dispose();
                luaWindowParams = null;
            }
            if (dictTable != null)
            {
                dictTable.Dispose();
                dictTable = null;
            }
        }

        /// <summary>
        /// 限定名额活动引导，
        /// isTur是否为页签界面，取消背景添加声音播放，同时不让主界面隐藏
        /// isPointWhere 是否在点击之后播放声音 lua是false c#是true
        /// isCloseAll 关闭所有常驻界面
        /// </summary>
        public void CreateTurPanel(string windowName, LuaTable ctrlLua = null, IDictionary windowParams = null,
            LuaTable luaWindowParams = null, WindowType winType = WindowType.WT_WINDOW, int updateIfExist = 0,
            bool isTur = false, bool isPointWhere = false, bool isCloseAll = false)
        {
            // Matches CreatePanel except that isCloseAll fills the fifth slot where CreatePanel
            // passes false, and isPointWhere and isTur take the places of pointanywhere and
            // isTutorial.
            UIManager.UIMShowWindow(windowName, windowParams, WindowType.WT_WINDOW, TweenType.ZOOM, isCloseAll, true, true, updateIfExist, (GameObject arg1) =>
            {
                if (luaWindowParams != null)
                {
                    luaWindowParams.Dispose();
                    luaWindowParams = null;
                }
            }, ctrlLua, isPointWhere, isTur, luaWindowParams);
        }

        /// <summary>
        /// 展示常驻界面
        /// </summary>
        /// <param name="windowName"></param>
        /// <param name="ctrlLua"></param>
        /// <param name="windowParams"></param>
        /// <param name="luaWindowParams"></param>
        /// <param name="mainUITop"></param>
        public void ShowPanel(string windowName, LuaTable ctrlLua = null, IDictionary windowParams = null,
            LuaTable luaWindowParams = null, bool mainUITop = true, bool mainUIBottom = false)
        {
            // UIMShowPanel takes the Lua table before the callback; the table is disposed in that
            // callback, not here.
            UIManager.UIMShowPanel(windowName, windowParams, mainUITop, mainUIBottom, luaWindowParams, (GameObject arg1) =>
            {
                if (luaWindowParams != null)
                {
                    luaWindowParams.Dispose();
                    luaWindowParams = null;
                }
            }, ctrlLua); 
        }

        public void UIMShowInformWindow(string msgText, string btnText,
            LuaFunction btnMethod, bool isCloseBtn = false,
            LuaFunction closeMethod = null, int uiOrder = -1, 
            bool isTur = false)
        {
            // btnCB and closeCB stay null when the matching Lua function is null, so UIManager
            // receives null rather than an empty wrapper.
            Callback btnCB = null;
            if (null != btnMethod)
            {
                btnCB = () =>
                {
                    Util.CallMethodP(btnMethod);
                    btnMethod.Dispose();
                    btnMethod = null;
                };
            }
            Callback closeCB = null;
            if (null != closeMethod)
            {
                closeCB = () =>
                {
                    Util.CallMethodP(closeMethod);
                    closeMethod.Dispose();
                    closeMethod = null;
                };
            }
            // uiOrder defaults to -1 and goes through unchanged as the last argument.
            int order = uiOrder;
            UIManager.UIMShowInformWindow(msgText, btnText, btnCB, false, isCloseBtn, closeCB, isTur, false, 0, null, order);
        }

        public void UIMShowGetItemWindow(LuaTable itemDic, LuaFunction callback)
        {
            // itemDic must be non-null. A Lua table such as {gold=100} becomes a string-to-int
            // entry "gold" → 100, passed under "itemDic" together with a null "callback" entry and
            // the title from key ui_getitem_title.
            var table = itemDic.ToDictTable();
            var dic = table.ToDictionary<string,int>();
            UIManager.UIMShowWindow("GetItemWindow", new Dictionary<string, object> { { "itemDic", dic }, { "callback", null }, { "title", Localization.Get("ui_getitem_title") } }, WindowType.WT_TIP, TweenType.ZOOM);

            table.Dispose();
            table = null;

            // The Lua callback runs as soon as UIMShowWindow returns, not when the window closes,
            // and is then disposed.
            if (callback != null)
            {
                Util.CallMethodP(callback);
                callback.Dispose();
                callback = null;
            }
        }

        public void UIMShowShowContentWindow(string title, string buttonText, LuaTable contents)
        {
            List<RewardBaseData> datas = new List<RewardBaseData>();
            var array = contents.ToArrayTable();
            Debug.Log(array.Length);
            // Each element is cast to LuaTable, so a non-table element throws
            // InvalidCastException.
            array.ForEach((obj) =>
            {
                var table = (LuaTable)obj;
                var dict = table.ToDictTable();                
                // For example, {type="gold", count=5, star=0, life=1} becomes
                // RewardBaseData("gold", 5, 0, 1): type through ToString, the rest through
                // hlpObjectToInt.
                datas.Add(new RewardBaseData(dict["type"].ToString(), HelperUtils.hlpObjectToInt(dict["count"]), HelperUtils.hlpObjectToInt(dict["star"]), HelperUtils.hlpObjectToInt(dict["life"])));
                table.Dispose();
                table = null;
            });

            UIManager.UIMShowShowContentWindow(title, datas, buttonText);
            // Element tables are disposed inside the loop; the outer contents table is disposed
            // only after the window call.
            contents.Dispose();
            contents = null;
        }

        //关闭Panel
        public void ClosePanel(string name)
        {
            // Always passes the fixed flags true and false.
            UIManager.UIMCloseWindow(name, true, false);
        }
    }
}
