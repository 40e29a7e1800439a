/*
 * Declares event add and subtract operations, plus ToLua flags whose distinct bits (2 and 1)
 * combine in one mask.
 */
namespace LuaInterface
{
    public enum EventOp
    {
        None,
        Add,
        Sub,
    }

	public static class ToLuaFlags
	{
		public const int USE_INT64 = 1 << 1;                  //启动64位
		public const int INDEX_ERROR = 1;				  //获取索引异常时是否直接反应到lua层，自动抛出异常
	}
}
