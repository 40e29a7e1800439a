/*
 * Binds a Unity window to a Lua controller table. Each Window lifecycle override runs the base
 * behaviour where needed and then forwards the event by name to the matching function on
 * uiCtrlLuaTable through Util.CallMethodP. SetLuaTable attaches that table and fires its OnCreate
 * hook, and Awake caches the transform that hook receives. Lua looks up the bound elements in
 * uiElements by name and requested type. On destroy the Lua OnDestroy hook runs and the table is
 * disposed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using LuaInterface;
using System;

namespace LuaFramework
{
    public class LuaWindow : Window, ILuaUI
    {
        /// <summary>
        /// When false, Awake keeps the window alive across scene loads.
        /// </summary>
        public bool DestroyOnLoad = true;

        private Transform mTrans;
        /// <summary>
        /// Named element bindings searched by getUIElement, matched on their name field.
        /// </summary>
        public UIElementInfo[] uiElements;

        /// <summary>
        /// Receives every forwarded event; null until SetLuaTable runs and again after OnDestroy.
        /// </summary>
        private LuaTable uiCtrlLuaTable = null;

        #region ILuaUI

        /// <summary>
        /// Scans every entry without stopping, so with duplicate names the last match wins. Returns
        /// null when no name matches or the type is not a listed case. GAMEOBJET and TRANSFORM both
        /// return the entry's go field, while RECTTRANSFORM returns its transform field.
        /// </summary>
        public UnityEngine.Object getUIElement(string name, int type)
        {
            UnityEngine.Object retObj = null;

            for (int i = 0; i < uiElements.Length; ++i)
            {
                if (uiElements[i].name == name)
                {
                    switch (type)
                    {
                        case UIElementType.GAMEOBJET:
                        case UIElementType.TRANSFORM:
                            retObj = uiElements[i].go;
                            break;
                        case UIElementType.SPRITE:
                            retObj = uiElements[i].sprite;
                            break;
                        case UIElementType.TEXT:
                            retObj = uiElements[i].text;
                            break;
                        case UIElementType.IAMGE:
                            retObj = uiElements[i].image;
                            break;
                        case UIElementType.BUTTON:
                            retObj = uiElements[i].button;
                            break;
                        case UIElementType.RECTTRANSFORM:
                            retObj = uiElements[i].transform;
                            break;
                        default:
                            break;
                    }
                }
            }

            return retObj;
        }

        public UIElementInfo[] getAllUIElements()
        {
            return uiElements;
        }

        #endregion



        public void SetLuaTable(LuaTable uiCtrlObj)
        {
            uiCtrlLuaTable = uiCtrlObj;
            // OnCreate receives the GameObject, the transform cached in Awake, this window and a
            // trailing null.
            Util.CallMethodP(uiCtrlLuaTable, "OnCreate", this.gameObject,mTrans, this, null);           
        }
        [NoToLua]
        protected void Awake()
        {
            if (false == DestroyOnLoad)
            {
                UnityEngine.Object.DontDestroyOnLoad(this);
            }
            mTrans = transform;
        }

        /// <summary>
        /// This overload broadcasts the fixed click sound key.
        /// </summary>
        public void OnPlayUISound()
        {
            Messenger.Broadcast<string>(GameEvents.EVT_PLAY_UI_AUDIO.ToString(), "ui_button_click");
        }

        public void OnPlayUISound(string soundKey)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_PLAY_UI_AUDIO.ToString(), soundKey);
        }

        [NoToLua]
        public void CallLuaFunction(string funcName)
        {
            // Logs the name, then calls the Lua function of that name with no arguments.
            Debug.Log(funcName);
            Util.CallMethodP(uiCtrlLuaTable, funcName);
        }

        [NoToLua]
        public void CallLuaExtFunction(object extObj)
        {
            Util.CallMethodP(uiCtrlLuaTable, "onRefreshExt", extObj);
        }

        /// <summary>
        /// Passes arg0 to the named Lua function and returns what Util.CallMethodPRetBool yields.
        /// </summary>
        [NoToLua]
        bool _CallLuaFunctionWithRetBool(string funcName, object arg0)
        {
            return Util.CallMethodPRetBool(uiCtrlLuaTable, funcName, arg0);
        }

        [NoToLua]
        public override void open(IDictionary windowParams)
        {
            base.open(windowParams);

            Util.CallMethodP(uiCtrlLuaTable, "open", windowParams);
        }

        [NoToLua]
        public override void openLua(LuaTable luaWindowParams)
        {
            // The base opens with no dictionary, and the Lua open hook gets null first and the Lua
            // table second.
            base.open(null);
            Util.CallMethodP(uiCtrlLuaTable, "open", null, luaWindowParams);
        }

        public override void update(IDictionary windowParams = null)
        {
            base.update(windowParams);

            Util.CallMethodP(uiCtrlLuaTable, "update", windowParams);
        }

        public override void updateLua(LuaTable luaWindowParams = null)
        {
            // Unlike openLua, the Lua table goes in the first argument slot.
            base.update(null);
            Util.CallMethodP(uiCtrlLuaTable, "update", luaWindowParams);
        }

        [NoToLua]
        public override void close(bool playTween = true)
        {
            // The base close always runs with tweening off; playTween reaches only the Lua close
            // hook.
            base.close(false);

            Util.CallMethodP(uiCtrlLuaTable, "close", playTween);
        }

        public override bool onCancelTriggerFunc()
        {
            // The Lua table itself is passed as the argument.
            return _CallLuaFunctionWithRetBool("OnCancelTriggerFunc", uiCtrlLuaTable);
        }

        public override void justHidden(GameObject WillOpenObj = null)
        {
            Util.CallMethodP(uiCtrlLuaTable, "justHidden", WillOpenObj);
        }

        public override void justShow()
        {
            Util.CallMethodP(uiCtrlLuaTable, "justShow");
        }

        public override void noChangeShow()
        {
            Util.CallMethodP(uiCtrlLuaTable, "noChangeShow");
        }

        public override void ChangeShowHigh()
        {
            Util.CallMethodP(uiCtrlLuaTable, "ChangeShowHigh");
        }

        public override void ChangeShowEqual()
        {
            Util.CallMethodP(uiCtrlLuaTable, "ChangeShowEqual");
        }

        public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
        {
            Util.CallMethodP(uiCtrlLuaTable, "ChangeOpenOtherHigh", WillOpenObj);
        }

        public override void NochangeOpenOther(GameObject WillOpenObj = null)
        {
            Util.CallMethodP(uiCtrlLuaTable, "NochangeOpenOther", WillOpenObj);
        }

        public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
        {
            Util.CallMethodP(uiCtrlLuaTable, "ChangeOpenOtherEqual", WillOpenObj);
        }

        public override void OpenAnimationFinished()
        {
            Util.CallMethodP(uiCtrlLuaTable, "OpenAnimationFinished");
        }

        public override void CloseAnimationFinished()
        {
            Util.CallMethodP(uiCtrlLuaTable, "CloseAnimationFinished");
        }


        void OnApplicationPause(bool pauseStatus)
        {
            Util.CallMethodP(uiCtrlLuaTable, "OnApplicationPause", pauseStatus);
        }

        [NoToLua]
        void OnDestroy()
        {
            // Must run before the release below, which clears the field.
            Util.CallMethodP(uiCtrlLuaTable, "OnDestroy");
            SafeRelease(ref uiCtrlLuaTable);
        }

        [NoToLua]
        void SafeRelease(ref LuaTable luaRef)
        {
            // Disposes once and clears the caller's reference, so a second call does nothing.
            if (luaRef != null)
            {
                luaRef.Dispose();
                luaRef = null;
            }
        }
    }
}
