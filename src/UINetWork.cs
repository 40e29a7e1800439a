/*
 * Declares PingState, a four-step scale from PS_NONE at 0 through PS_SLOW and PS_COMMON to PS_FAST
 * at 3. Also declares LoginErrorCode, whose explicit codes 0 to 8 cover response, verification,
 * format, registration and duplicate-name or duplicate-email failures.
 */
using UnityEngine;
using com.yd.server.app.crazytank.protocol;

public enum PingState
{
	PS_NONE = 0,
	PS_SLOW,
	PS_COMMON,
	PS_FAST,
};

public enum LoginErrorCode {
	LEC_DATA_RECEVICE_ERROR =  0,	// 数据响应错误
	LEC_DATA_VERIFY_ERROR   = 1,	// 验证失败
	LEC_USER_FORMAT_ERROR   = 2,	// 账户格式不正确

	LEC_PASSWORD_FORMAT_ERROR = 3,	// 密码格式不正确
	LEC_USERNAME_EXIST		=  4,	// 当前名字已存在
	LEC_REGISTER_INFO_INCOMPLETE = 5,// 注册信息不完整
	LEC_REGISTER_INVALID_INFO = 6,	// 注册信息无效
	LEC_REGISTER_FAILED = 7,		// 注册失败
	LEC_EMAIL_EXIST = 8,		// 邮箱已经存在
};
