/*
 * Plain value structs for menu tabs and the minimap. TapItemInfo ties a tab id and text key to a
 * window object and parent transform. MiniPoint holds one marker's image, transform, target,
 * flags, and a pointType of DEFAULT or FIXED alongside a fixedPosition. MiniFixedPoint pairs an id
 * and position with an image.
 */
using UnityEngine;

#region Menu
	public struct TapItemInfo
	{
		public string tapid; // TAP ID
		public string textkey;
		public string parameter;
		public GameObject windowobj;
		public Transform parenttrans;
		public bool noticestate;
	}
#endregion

#region MiniMap
public struct MiniPoint
{
	public enum MPOINT_TYPE
	{
		/// <summary>
		/// DEFAULT is 0, so a zero-initialized MiniPoint has the DEFAULT type.
		/// </summary>
		DEFAULT,
		FIXED,
	}
	public MPOINT_TYPE pointType;
	public Transform pointTrans;
	public UnityEngine.UI.Image img;
	public Avatar target;
	public Vector3 fixedPosition;
	public long uId;
	public bool isPlayer;
	public bool isTank;
	public uint supperTipId;
	public Sprite oldImgIcon;
	public string guid;
	public bool isHide;
}

public struct MiniFixedPoint
{
	public string id;
	public Vector3 position;
	public UnityEngine.UI.Image img;
}

#endregion
