/*
 * Keeps the list of skins the player owns and exchanges buy and use requests with the server.
 * Login fills the list, and logout empties it. Both server responses feed skin changes back
 * through skinlUpdate, which merges them by skinno and broadcasts skin events. Lookups compare
 * stored end times with the server clock, and skinImageUpdate loads the chosen skin's icon
 * asynchronously.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using com.yd.server.app.crazytank.protocol;

using ProtoBuf;
using ProtoBuf.Meta;

using UnityEngine.UI;


/// <summary>
/// 皮肤类.
/// </summary>
public class SkinCaster : ICaster
{
	static private Callback vf;
	//皮肤数据
	private List<Skin> skinList_ = new List<Skin>();
    public string lastTryShopno = string.Empty;
	
	public SkinCaster()
	{
		
	}

	//Caster接口，玩家登陆
	public void gameLogin(object loginData, object dataExt = null)
	{
		// Clearing first makes skinlUpdate take its plain append path, so the login payload
		// replaces any earlier list instead of merging with it.
		skinList_.Clear();
		skinlUpdate((List<Skin>)loginData);
	}

	//Caster接口，玩家登出
	public void gameLogout()
	{
		Init();
	}

	//初始化
	public void Init()
	{
		skinList_.Clear();
	}
	
	//获得所有拥有的皮肤coed列表
	public List<Skin> GetSkinList()
	{
		return skinList_;
	}

	//获得已拥有的皮肤
	public Skin getSkin(string skinId)
	{
		// Searches linearly by skinno and returns the first match. Null means the skin is not
		// owned.
		Skin skin = null;
		
		for (int i = 0; i < skinList_.Count; i++)
		{
			if (skinList_[i].skinno.Equals(skinId))
			{
				skin = skinList_[i];
				break;
			}
		}

		return skin;
	}

	//获得皮肤剩余使用时间
	public int skinGetLeftTime(string skinno)
	{
		Skin skin = getSkin(skinno);

		//未拥有
		if (skin == null)
		{
			return 0;
		}

		// A positive lefttime is an end time in seconds, compared with server milliseconds divided
		// by 1000. For example, lefttime 1000 at server time 400000 ms gives 1000 - 400 = 600. An
		// end time that has passed clamps to 0, and zero or negative values are returned
		// unchanged.
		if (skin.lefttime > 0)
		{
			int curTime = skin.lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000);

			if (curTime < 0)
			{
				curTime = 0;
			}

			return curTime;
		}
		else
		{
			return skin.lefttime;
		}
	}

	//返回正在使用的皮肤
	public Skin getSkinCurUsing()
	{
		Skin skin = null;
		
		for (int i = 0; i < skinList_.Count; i++)
		{
			int curTime = skinList_[i].lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000);
			
			// A lefttime of -1 needs only the used flag. Any other value also needs time
			// remaining, so an expired skin still marked used is skipped and the search goes on.
			if (skinList_[i].lefttime != -1)
			{
				if (skinList_[i].used == 1 && curTime > 0)
				{
					skin = skinList_[i];
					break;
				}
			}
			else
			{
				if (skinList_[i].used == 1)
				{
					skin = skinList_[i];
					break;
				}
			}
		}
		
		return skin;
	}

	//皮肤已拥有更新
	public void skinlUpdate(List<Skin> skinList)
	{
		// An empty list takes the update as is. Otherwise each incoming skin replaces every entry
		// with the same skinno, and unknown skinnos are appended at the end.
		if (skinList_ == null || skinList_.Count == 0)
		{
			skinList_.AddRange(skinList);
		}
		else
		{
			List<string> skinIdList = new List<string>();
			
			for(int i=0; i<skinList_.Count; i++)
			{
				skinIdList.Add(skinList_[i].skinno);
			}
			
			for(int i=0; i<skinList.Count; i++)
			{
				if (skinIdList.Contains(skinList[i].skinno))
				{
					string skinno = skinList[i].skinno;
					
					for (int j=0; j<skinList_.Count; j++)
					{
						if (skinList_[j].skinno == skinno)
						{
							skinList_[j] = skinList[i];
						}
					}
				}
				else
				{
					skinList_.Add(skinList[i]);
				}
			}
		}

		// Listeners are told after every merge. The try-skin event then carries the active skin's
		// skinno, if there is one.
		Messenger.Broadcast(GameEvents.EVT_SKIN_UPDATE.ToString());

        Skin skin = getSkinCurUsing();

        if (skin != null)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_TRY_SKIN.ToString(), skin.skinno);
        }
	}

	//皮肤已拥有更新UI
	public void skinImageUpdate(Image img, SkinInfo skifo2 = null, bool iswatch = false)
	{	
		SkinInfo skinInfo;
		
		// Watch mode shows the supplied skin info and hides the image without it. Otherwise the
		// player's own active skin is looked up in the skin data.
		if (iswatch)
		{
			if (skifo2 != null)
			{
				skinInfo = skifo2;
				
				// The image stays hidden until the sprite arrives. The callback's null check skips
				// the assignment if the Image was destroyed in the meantime.
				img.enabled = false;
				
				
				TankUtils.tkuGetObjectHolderRes<Sprite>("icon_skin", skinInfo.iconName, (Sprite arg1) =>
				                                         {
					if (img == null)
					{
						return;
					}
					
					img.sprite = arg1;
					img.enabled = true;
				}, false);
			}
			else
			{
				img.enabled = false;
			}
		}
		else
		{
			//皮肤data
			Skin skin = Player.instance.skinHandle.getSkinCurUsing();
			
			if (skin != null)
			{
				skinInfo = DataAccessor.instance.skinGetData().skinGet(Player.instance.skinHandle.getSkinCurUsing().skinno);
				if (skinInfo != null)
				{
					img.enabled = false;


					TankUtils.tkuGetObjectHolderRes<Sprite>("icon_skin", skinInfo.iconName, (Sprite arg1) =>
					                                                                     {
						if (img == null)
						{
							return;
						}
						
						img.sprite = arg1;
						img.enabled = true;
					}, false);
				}
			}
			else
			{
				img.enabled = false;
			}
		}
	}

	#region NET
	//-----------NET-----
	//--------------------------------------------------
	//购买皮肤
	public void sevBuySkinRequest(string shopid, int buytype)
	{
		Logger.Log((string.Format("<---sevBuySkinRequest{0}", shopid)), "white");
		BuySkinRequest request = new BuySkinRequest();
		request.requestBase = new RequestBase();
		request.requestBase.act = Commands.CMD_BUY_SKIN;
		// Each request carries its command id and a fresh sequence number before it goes out on
		// the TCP socket.
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		
		request.@params = new BuySkinRequest.Params();
		request.@params.productid = shopid;
		request.@params.buytype = buytype;
		
		GameNet.instance.SvcNetSend(Commands.CMD_BUY_SKIN, request, (int)SocketIndex.SOCKET_TYPE_TCP, false);
	}
	
	//购买皮肤请求返回
	public static void sevBuySkinResponse(byte[] datas)
	{
		Logger.Log("--->sevBuySkinResponse", "white");
		BuySkinResponse resp = null;
		ProtocolSerializer tps = new ProtocolSerializer();
		
		using (MemoryStream fs = new MemoryStream(datas))
		{
			resp = tps.Deserialize(fs, null, typeof(BuySkinResponse)) as BuySkinResponse;
			// Server time is synced before the code is checked. Code 1 means success, and any
			// other code goes to the shared error handler.
			NetResponseBase.nrbResponseBase(resp.responseBase.time);
			
			if (resp.responseBase.code == 1)
			{
				// nrbGetItems handles the change set, and its callback closes SignInBigWindow.
				// Each non-null part is then applied by the matching player handler.
				NetResponseBase.nrbGetItems(resp.responseBase.change, () => 	{ 
					Messenger.Broadcast<string>(GameEvents.EVT_WINDOW_NAME_CLOSE.ToString(), "SignInBigWindow", false);
				});
				
				//同步购买成功后的道具
				if (resp.responseBase.change.item != null)
				{
					Player.instance.itmHandle.itmUpdate(resp.responseBase.change.item);
				}
				
				if (resp.responseBase.change.user != null)
				{
					Player.instance.plyUpdateUser(resp.responseBase.change.user);
				}
				
				if (resp.responseBase.change.equip != null)
				{
					Player.instance.eqcHandle.eqcUpdate(resp.responseBase.change.equip);
				}
				
				if (resp.responseBase.change.skin != null)
				{
					Player.instance.skinHandle.skinlUpdate(resp.responseBase.change.skin);
				}
				
				if (resp.responseBase.change.accessory != null)
				{
					Player.instance.accHandle.AccessoryUpdate(resp.responseBase.change.accessory);
				}

				//更新驾驶员信息
				if(resp.responseBase.change.driver != null)
				{
					Player.instance.drcHandle.drcUpdate(resp.responseBase.change.driver);
				}

				//更新任务信息
				if(resp.responseBase.change != null && resp.responseBase.change.quest != null)
				{
					Player.instance.questHandle.QuestUpdate(resp.responseBase.change.quest);
				}
				
				//更新活动信息
				if (resp.responseBase.change != null && resp.responseBase.change.active != null)
				{
					Player.instance.activeHandle.ActiveUpdate(resp.responseBase.change.active);
				}
			}
			else
			{
				HelperUtils.hlpResponseError(resp.responseBase);
			}
		}
	}
	
	//--------------------------------------------------
	//使用皮肤
	public void sevUseSkinRequest(string sequence)
	{
		Logger.Log("<---sevUseSkinRequest", "white");
		UseSkinRequest request = new UseSkinRequest();
		request.requestBase = new RequestBase();
		request.requestBase.act = Commands.CMD_USE_SKIN;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		
		request.@params = new UseSkinRequest.Params();
		request.@params.skinid = sequence;
		
		GameNet.instance.SvcNetSend(Commands.CMD_USE_SKIN, request, (int)SocketIndex.SOCKET_TYPE_TCP, false);
	}
	
	//使用皮肤请求返回
	public static void sevUseSkinResponse(byte[] datas)
	{
		Logger.Log("--->sevUseSkinResponse", "white");
		UseSkinResponse resp = null;
		ProtocolSerializer tps = new ProtocolSerializer();
		
		using (MemoryStream fs = new MemoryStream(datas))
		{
			resp = tps.Deserialize(fs, null, typeof(UseSkinResponse)) as UseSkinResponse;
			NetResponseBase.nrbResponseBase(resp.responseBase.time);
			
			if (resp.responseBase.code == 1)
			{
				// Only skin changes are applied here. skinlUpdate then rebroadcasts, so listeners
				// see the updated used flags.
				if (resp.responseBase.change.skin != null)
				{
					Player.instance.skinHandle.skinlUpdate(resp.responseBase.change.skin);
				}
			}
			else
			{
				HelperUtils.hlpResponseError(resp.responseBase);
			}
		}
	}
	#endregion
}
