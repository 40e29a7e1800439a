/*
 * A pooled cell of the win-reward grid that displays one WinRewardData and can be marked as the
 * prize received. objEnable resets its highlight, label and effect each time the cell leaves the
 * pool. itemRefresh stores the data and resolves the icon and caption through HelperUtils.
 * itemSelect compares the cell with the room's current received reward and lights the cell up on a
 * match.
 */
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class WinGetItem : ObjectCache, IPanelItem
{
		public Image iconImg;
		public Text countTx;
		public GameObject selectObj;
		public bool isSelected;
		public Text getTx;
		public GameObject uieffectObj;
		private WinRewardData wrd;     

		private string type;
		private int count;

		public override void objInit(string key)
		{
				base.objInit(key);
				objEnable();
		}

		public override void objEnable()
		{
				base.objEnable();
				HelperUtils.hlpUILayoutGroupEnable(this.gameObject,true);
				mTrans.localScale = Vector3.one;
				isSelected = false;
				selectObj.SetActive(false);
				getTx.enabled = false;
				uieffectObj.SetActive(false);
		}

		public override void objDisable(Transform poolroot)
		{
				base.objDisable(poolroot);
		}

		public void itemRefresh(object value)
		{
				// The cast throws if the panel passes anything other than a WinRewardData.
				WinRewardData getdata = (WinRewardData)value;
				wrd = getdata;
				type = getdata.type;
				count = getdata.count;
				SwichItem(type);
		}  

		public void SwichItem(string type)
		{
				string itemiconname = string.Empty;
				string bundleName = "icon_item";
				string totalStr = string.Format("×{0}",count);
				// This call always reassigns the three out arguments, deriving the bundle, icon
				// name and caption from the type and count.
				HelperUtils.GetUnKnowIdResourceAndDes(type, count, count, out bundleName, out itemiconname, out totalStr); 
				DisplayItem(itemiconname, bundleName, totalStr);
		}

		public void DisplayItem(string iconName, string assetPath, string contentTx)
		{
				iconImg.enabled = false;
				TankUtils.tkuGetObjectHolderRes<Sprite>(assetPath, iconName, (arg1) =>
				{
						if (iconImg == null)
						{
								return;
						}
						iconImg.sprite = arg1;
						iconImg.enabled = true;

				});

				countTx.text = contentTx;
		}
		public bool itemSelect(bool isAll=false)
		{
				if (isEqual(wrd,Player.instance.roomHandle.curReceReward) || isAll)
				{
						selectObj.SetActive(true);
						getTx.enabled = true;
						uieffectObj.SetActive(true);
						HelperUtils.playUISound("ui_getitemswindow");
						isSelected = true;
				}
                // Returns the stored flag, so a cell selected by an earlier call still reports
                // true.
                return isSelected;
        }

		public bool isEqual(WinRewardData wrd1, WinRewardData wrd2)
		{
				Logger.LogWarning(wrd1.type, "yellow");
				Logger.LogWarning(wrd2.type, "yellow");
				Logger.LogWarning(wrd1.count, "yellow");
				Logger.LogWarning(wrd2.count, "yellow");
				// Changes the second argument in place: a type found in the collect letters table
				// becomes "collect" before the comparison, so it matches a cell whose type is
				// "collect".
				if (DataAccessor.instance.collectGetData().lettersGet(wrd2.type) != null)
				{
						wrd2.type = "collect";
				}
				bool isRight = false;
				if (wrd1.type == wrd2.type && wrd1.count == wrd2.count)
				{
						isRight = true;
				}
				return isRight;
		}
}
