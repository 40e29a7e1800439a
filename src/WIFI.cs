/*
 * Shows a connection-quality icon for one server type. Each instance takes a unique id from a
 * shared static counter, registers with UIWifiManager in Start, unregisters by that id on destroy,
 * and swaps its sprite when wifiRefresh receives a PingState.
 */
using UnityEngine;
using UnityEngine.UI;



public class WIFI : MonoBehaviour
{
	private static long wifiUIId = 0;
	public long wifiId{get;private set;}
	public ServerType curserverstype;
	public Image WifiIcon;
	public Sprite[] WifiSigns;

	void Start(){
		wifiId = ++wifiUIId; 
		UIWifiManager.Instance.AddGameObjMsg (curserverstype,this );
	}

	void OnDestroy(){
		if( UIWifiManager.Instance != null )
		{
			UIWifiManager.Instance.DesGameObjMsg(wifiId);
		}
	}
	public void wifiRefresh(PingState curpingstate){
		if( WifiIcon != null )
		{
			// Hidden first, so a state outside the four cases leaves no icon. WifiSigns needs four
			// sprites, ordered none, slow, common, fast.
			WifiIcon.enabled = false;
			switch(curpingstate)
			{
			case PingState.PS_NONE:
				WifiIcon.sprite = WifiSigns[0];
				WifiIcon.enabled = true;
				break;
			case PingState.PS_SLOW:
				WifiIcon.sprite = WifiSigns[1];
				WifiIcon.enabled = true;
				break;
			case PingState.PS_COMMON:
				WifiIcon.sprite = WifiSigns[2];
				WifiIcon.enabled = true;
				break;
			case PingState.PS_FAST:
				WifiIcon.sprite = WifiSigns[3];
				WifiIcon.enabled = true;
				break;
			}
		}
	}

}
