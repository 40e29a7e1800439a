/*
 * A panel item whose behaviour lives in the Lua class named by LuaControllerClass. Awake calls
 * that class's New with the game object, mTrans and this. Unlike the base, SetLuaTable only stores
 * the table and does not call OnCreate. Each pool hook runs the base logic first, then calls the
 * Lua function of the same name. itemRefresh and OnSelectItem forward straight to Lua.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using LuaInterface;
using UnityEngine.UI;

namespace LuaFramework
{
    public class LuaUICacheObject : LuaCommonUI, IPanelItem
    {
        public string LuaControllerClass;

        public LuaUICacheObject(): base()
        {
        }

        protected override void Awake()
        {
            base.Awake();
            // An empty class name only logs an error, and no Lua constructor is called.
            if (string.IsNullOrEmpty(LuaControllerClass))
            {
                Debug.LogErrorFormat("[BUG] Miss LuaControllerClass in LuaUICacheObject");
            }
            else
            {
                Util.CallMethodP(string.Format("{0}.New",LuaControllerClass), gameObject, mTrans, this, null, null, null);
            }
        }

        public override void SetLuaTable(LuaTable uiCtrlObj)
        {
            uiCtrlLuaTable = uiCtrlObj;
        }

        public override void objInit(string key)
        {
            base.objInit(key);
            Util.CallMethodP(uiCtrlLuaTable, "objInit");
        }

        public override void objEnable()
        {
            base.objEnable();
            Util.CallMethodP(uiCtrlLuaTable, "objEnable");
        }

        public override void objDisable(Transform poolroot)
        {
            base.objDisable(poolroot);
            Util.CallMethodP(uiCtrlLuaTable, "objDisable");
        }

        public void itemRefresh(object value)
        {
            Util.CallMethodP(uiCtrlLuaTable, "itemRefresh", value);
        }

        public void OnSelectItem()
        {
            Util.CallMethodP(uiCtrlLuaTable, "OnSelectItem");
        }
    }

    /// <summary>
    /// One entry set in the inspector; getUIElement returns a single field of it, chosen by type
    /// code.
    /// </summary>
    [Serializable]
    public class UIElementInfo
    {
        public string name;
        public GameObject go;
        public Sprite sprite;
        public Text text;
        public Image image;
        public Button button;
        public Transform transform;
    }
}
