// 要展示在ShowADActiveItem上的信息
public class AdActiveStruct
{
    // ShowADActiveIcon上必要的信息
	public struct ShowADActiveIconInfo
    {
        #region 需要透传的参数
        /// <summary>
        /// activeid selects the icon, texts and buttons shown; when it is empty,
        /// ShowADActiveIconItemNew.itemRefresh returns without changing anything.
        /// </summary>
        public string activeid;
        public int order;
        //要调用的方法
        public Callback method;
        #endregion
    }

	/// <summary>
	/// This is the value that ShowADActiveIconItemNew.itemRefresh unboxes.
	/// </summary>
	public struct RefreshData
	{
		public ShowADActiveIconInfo curadinfo;
	}
}
