using UnityEngine;

public enum LoginPhase
{
	/// <summary>
	/// Only DECOMPRESS is set; later phases take 1 to 11 in declaration order, so inserting one
	/// renumbers every phase after it.
	/// </summary>
	DECOMPRESS = 0,	// 解压资源
	APP_CHECK_VERSION, 	// 检查APP版本
	APP_RES_LOADING,	// APP资源加载中
	CHECK_AND_UPDATE_SUFFIX,	// 检查及更新资源后缀

	CONNECT_TO_SERVER,			// 开始连接到服务器
	CONNECT_TO_SERVER_FAILURE,	// 连接到服务器失败

	LOGIN_FAILURE,		// 登录失败
	LOGIN,				// 登录中
	ENTER_GAME,			// 登录成功进入游戏
	ENTER_BATTLE,		// 立即进入游戏
	REVERT_BATTLE,
	CHECK_ROOM
};
