/*
 * Static helpers that apply server responses to the local player: they record server time, show
 * gained items, and push each section of a ChangeData to the handle that owns it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf; 
using ProtoBuf.Meta; 
using UnityEngine;
using com.yd.server.app.crazytank.protocol;

public class NetResponseBase {

	public NetResponseBase()
	{}

	/* 通用的服务器时间同步服务器响应*/
	public static void nrbResponseBase(long serverTime) {
		Player.instance.severTime = serverTime;
		// Pairs the server time with the local millisecond reading taken in the same call.
		Player.instance.severTimeUpdateTime = HelperUtils.hlpGetMilliseconds();
	}

	/** 根据变化数据显示获得的物品*/
	public static void nrbGetItems(ChangeData change, Callback method = null, bool isTur = false, string title = null) {
		GetItemsType getItems;
		getItems = new GetItemsType();
		// Counters start at 0, so a change without user data shows no currency; the lists are set
		// only when the change carries them.
		getItems.dollar = 0;
		getItems.crystal = 0;
		getItems.power = 0;
		getItems.termscore = 0;
		getItems.viptime = 0;
		getItems.vipexp = 0;
		getItems.goldcup = 0;
		getItems.lgoldcup = 0;
		getItems.medal = 0;
		getItems.chestkey = 0;
		if (change.user != null) {
			getItems.dollar = change.user.dollar;
			getItems.crystal = change.user.crystal;
			getItems.power = change.user.power;
			getItems.termscore = change.user.termscore;
			getItems.viptime = change.user.viptime;
			getItems.vipexp = change.user.vipexp;
			getItems.goldcup = change.user.goldcup;
			getItems.lgoldcup = change.user.lgoldcup;
			getItems.medal = change.user.medal;
			getItems.chestkey = change.user.chestkey;
		}
		if (change.item != null) {
			getItems.items = change.item;
		}
		if (change.equip != null) {
			getItems.equips = change.equip;
		}
		if (change.skin != null) {
			getItems.skins = change.skin;
		}
		HelperUtils.hlpShowGetItem(getItems, method, isTur, title);
	}
	
	/** 默认的网络数据更新响应*/
	public static void nrbResponseBaseChange(ChangeData change, List<string> specials = null) {
		// A section is applied only when present, and item, equip, skin, accessory, driver, active
		// and chest also need to be non-empty; any section whose key is in specials is skipped,
		// e.g. specials of "item" and "user" leaves items and user data untouched.
		if (change != null && Player.instance != null) {
			//update items
			if (change.item != null && change.item.Count > 0) {
				// Keys are matched as exact strings, so a key such as "items" skips nothing.
				if (specials == null || !specials.Contains("item")) {
					if (Player.instance.itmHandle != null) {
						Player.instance.itmHandle.itmUpdate(change.item);
					}
				}
			}
			
			//update user
			if (change.user != null) {
				if (specials == null || !specials.Contains("user")) {
					// A user update also refreshes the power handle with the power, power time and
					// bought-power values.
					Player.instance.plyUpdateUser(change.user);
					if (Player.instance.powerHandle != null) {
						Player.instance.powerHandle.porUpdate(change.user.power, change.user.powertime, change.user.buypower);
					}
				}
			}
			
			//update equip
			if (change.equip != null && change.equip.Count > 0) {
				if (specials == null || !specials.Contains("equip")) {
					if (Player.instance.eqcHandle != null) {
						Player.instance.eqcHandle.eqcUpdate(change.equip);
					}
				}
			}
			
			//update skin
			if (change.skin != null && change.skin.Count > 0) {
				if (specials == null || !specials.Contains("skin")) {
					if (Player.instance.skinHandle != null) {
						Player.instance.skinHandle.skinlUpdate(change.skin);
					}
				}
			}
			
			//update accessory
			if (change.accessory != null && change.accessory.Count > 0) {
				if (specials == null || !specials.Contains("accessory")) {
					if (Player.instance.accHandle != null) {
						Player.instance.accHandle.AccessoryUpdate(change.accessory);
					}
				}
			}
			
			//update driver
			if (change.driver != null && change.driver.Count > 0) {
				if (specials == null || !specials.Contains("driver")) {
						Player.instance.drcHandle.drcUpdate(change.driver);
				}
			}

			//update quests
			if (change.quest != null) {
				if (specials == null || !specials.Contains("quest")) {
					if (Player.instance.questHandle != null) {
						Player.instance.questHandle.QuestUpdate(change.quest);
					}
				}
			}
			
			//update active
			if (change.active != null && change.active.Count > 0) {
				if (specials == null || !specials.Contains("active")) {
					if (Player.instance.activeHandle != null) {
						Player.instance.activeHandle.ActiveUpdate(change.active);
					}
				}
			}
			
			//update mail
			if (change.mail != null) {
				if (specials == null || !specials.Contains("mail")) {
					Player.instance.socHandle.socMailUpdate(change.mail);
				}
			}
			
			// update ulegion
			if (change.ulegion != null) {
				if (specials == null || !specials.Contains("ulegion")) {
					if (Player.instance.legionHandle != null) {
						Player.instance.legionHandle.UpdateUlegionId(change.ulegion, true);
					}
				}
			}
			
			// update relation
			if (change.relation != null) {
				if (specials == null || !specials.Contains("relation")) {
					// Only the relation's hassend and sendnum fields are forwarded.
					SocialManager.instance.sendRewardUpdate(change.relation.hassend, change.relation.sendnum);
				}
			}

			//update chest
			if (change.chest != null && change.chest.Count > 0) {
				if (specials == null || !specials.Contains("chest")) {
					// The chest list goes to the Lua function ChestCaster.Update through
					// LuaFramework as the first argument, followed by six null arguments.
					LuaFramework.Util.CallMethodP("ChestCaster.Update",change.chest,null,null,null,null,null);
				}
			}
		}
	}
}
