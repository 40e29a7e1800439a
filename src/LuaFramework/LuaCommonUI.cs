/*
 * Connects a Unity UI object to a Lua controller table. SetLuaTable stores the table and calls its
 * OnCreate with the game object, mTrans and this component. Later C# calls forward to functions on
 * that same table. OnDestroy runs the Lua OnDestroy before disposing the table. Elements set in
 * the inspector are looked up by name and a numeric type code.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using LuaInterface;
using UnityEngine.UI;

namespace LuaFramework
{
    public class LuaCommonUI : ObjectCache, ILuaUI
    {
        /// <summary>
        /// Lua controller table; null until SetLuaTable runs, then disposed and cleared on destroy.
        /// </summary>
        protected LuaTable uiCtrlLuaTable;

        public UIElementInfo[] uiElements;

        public LuaCommonUI() : base()
        {
        }

        /// <summary>
        /// Scans every entry without stopping, so with duplicate names the last match wins. Codes 0
        /// and 1 both give the GameObject, and 2 to 6 give sprite, text, image, button and
        /// transform. An unknown code or name gives null; for example ("title", 3) returns that
        /// entry's Text.
        /// </summary>
        public UnityEngine.Object getUIElement(string name, int type)
        {
            UnityEngine.Object ret = null;
            for( int i = 0; i < uiElements.Length; ++i)
            {
                if(uiElements[i].name == name )
                {
                    switch(type)
                    {
                        case 0:
                        case 1:
                            ret = uiElements[i].go;
                            break;
                        case 2:
                            ret = uiElements[i].sprite;
                            break;
                        case 3:
                            ret = uiElements[i].text;
                            break;
                        case 4:
                            ret = uiElements[i].image;
                            break;
                        case 5:
                            ret = uiElements[i].button;
                            break;
                        case 6:
                            ret = uiElements[i].transform;
                            break;
                    }
                }
            }

            return ret;
        }

        public UIElementInfo[] getAllUIElements()
        {
            return uiElements;
        }

        public virtual void SetLuaTable(LuaTable uiCtrlObj)
        {
            uiCtrlLuaTable = uiCtrlObj;
            Util.CallMethodP(uiCtrlLuaTable, "OnCreate", gameObject, mTrans, this, null);
        }

        public void OnPlayUISound()
        {
            Messenger.Broadcast(GameEvents.EVT_PLAY_UI_AUDIO.ToString(),"ui_button_click", false);
        }

        public void OnPlayUISound(string soundKey)
        {
            Messenger.Broadcast(GameEvents.EVT_PLAY_UI_AUDIO.ToString(), soundKey, false);
        }

        [NoToLua]
        public void CallLuaFunction(string funcName)
        {
            Util.CallMethodP(uiCtrlLuaTable, funcName);
        }

        [NoToLua]
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The Lua OnDestroy must run while the table is still live, so the release comes after
            // it.
            Util.CallMethodP(uiCtrlLuaTable, "OnDestroy");
            SafeRelease(ref uiCtrlLuaTable);
        }

        [NoToLua]
        void SafeRelease(ref LuaTable luaRef)
        {
            if (luaRef != null)
            {
                luaRef.Dispose();
                luaRef = null;
            }
        }
    }
}
