/*
 * Lets Lua-driven panels reach their cached UI elements and receive the LuaTable that drives them.
 */
using UnityEngine;
using System;

using LuaInterface;

namespace LuaFramework
{
	public interface ILuaUI
	{
		//获取一个缓存的UI元素
		UnityEngine.Object getUIElement (string name, int type);
		//获取所有的的UI元素
		UIElementInfo[] getAllUIElements ();
		//绑定执行ui面板的lua脚本表格
		void SetLuaTable (LuaTable uiCtrlObj);
	}
}
