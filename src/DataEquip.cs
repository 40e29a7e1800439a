/*
 * Turns equipment JSON records into EquipInfo objects and stores them in DataEquip keyed by table
 * key. Star-up money costs and star consume item lists are parsed once, at load time, into typed
 * arrays. Most stat columns stay as raw per-star object arrays for callers to index. eqpGetEquip
 * returns null for an unknown id, and EquipInfo.eqpGetBattleIcon picks an asset bundle from the
 * prefix of the battle icon name.
 */
using UnityEngine;
using System.Collections.Generic;

	/// <summary>
	/// 升星消耗
	/// </summary>
	public class StarUpInfo
	{
		/// <summary>
		/// When the source object has no properties, this stays at its default: a null key and 0.
		/// </summary>
		public readonly KeyValuePair<string, long>  starUpMoneyMap = new KeyValuePair<string, long>();
		public StarUpInfo(object starupdata)
		{
			SimpleJson.JsonObject jsonOb = starupdata as SimpleJson.JsonObject;
			foreach(KeyValuePair<string, object> itm in jsonOb)
			{
                starUpMoneyMap = new KeyValuePair<string, long>(itm.Key, itm.Value.hlpObjectToLong());

                // The break keeps only the first property in enumeration order;
                // {"gold":500,"gem":2} yields ("gold", 500).
                break;          
			}
		}
	}

	/// <summary>
	/// 升星消耗
	/// </summary>
	public class StarConsumeInfo
	{
		/// <summary>
		/// Unlike StarUpInfo, this keeps every property as an item key with an int count.
		/// </summary>
		public readonly Dictionary<string, int>  starUpItemMaps = new Dictionary<string, int>();
		public StarConsumeInfo(object starConsumedata)
		{
			SimpleJson.JsonObject jsonOb = starConsumedata as SimpleJson.JsonObject;
			foreach(KeyValuePair<string, object> itm in jsonOb)
			{
				starUpItemMaps[itm.Key] = itm.Value.hlpObjectToInt();
			}
		}
	}

	public class EquipInfo
	{
		
		public readonly string id;
		public readonly string name;
		public readonly string desp;
        public readonly int star;
		public readonly string namesuffix;
		public readonly string despsuffix;
		public readonly string icon;
        public readonly string ckicon;
        public readonly string battleicon;
		public readonly string assets;
		public readonly string maxstar;

		public readonly object[] parts;
		/// <summary>
		/// The raw starup and starconsume arrays are protected. Callers use the parsed starUps and
		/// starConsumes, which have the same lengths and order.
		/// </summary>
		protected readonly object[] starUp;
		protected readonly object[] starConsume;

		public readonly StarUpInfo[] starUps;
		public readonly StarConsumeInfo[] starConsumes;

		public readonly object[] starupsl;
		public readonly object[] flyvelocity;
		public readonly object[] initbullet;
		public readonly object[] clipCount;
		public readonly object[] reloadclip;
		public readonly object[] oncebullet;
		public readonly object[] firerange;
		public readonly object[] fireinterval;
		public readonly object[] attack;
		public readonly object[] attackradius;
		public readonly object[] attackangle;
		public readonly object[] breakarmor;
		public readonly object[] criticalharm;
		public readonly object[] hit;
		public readonly object[] turretrotation;
		public readonly object[] armor;
		public readonly object[] healthpoint;
		public readonly object[] speed;
		public readonly object[] chassisrotation;
		public readonly object[] lockoptime;
		public readonly object[] fight;
		public readonly object[] attackdamp;
        public readonly object[] attackradiusdamp;
		public readonly object[] view;

		public readonly int  cd;

		public EquipInfo(System.Object itmJsData)
		{
			SimpleJson.JsonObject jsonOb = itmJsData as SimpleJson.JsonObject;
		
			id = jsonOb["id"].ToString().Trim();
			name = jsonOb["name"].ToString().Trim();
			desp = jsonOb["desp"].ToString().Trim();
            star = jsonOb["star"].hlpObjectToInt();
			namesuffix = jsonOb["namesuffix"].ToString().Trim();
			despsuffix = jsonOb["despsuffix"].ToString().Trim();
			icon = jsonOb["icon"].ToString().Trim();
            ckicon = jsonOb["ck_icon"].ToString().Trim();
            battleicon = jsonOb["battle_icon"].ToString().Trim();
            assets = jsonOb["assets"].ToString().Trim();
			maxstar = jsonOb["maxstar"].ToString().Trim();

			parts = jsonOb["parts"].hlpGetArrayFromJson();
			starUp = jsonOb["starup"].hlpGetArrayFromJson();

			// Each array is sized from its raw source before filling, so starUps[i] always
			// corresponds to starup[i].
			starUps = new StarUpInfo[starUp.Length];
			starConsume = jsonOb["starconsume"].hlpGetArrayFromJson();
			starConsumes = new StarConsumeInfo[starConsume.Length];
			for (int i = 0; i < starUp.Length; i++)
			{
				// The element is cast to JsonObject here and again inside StarUpInfo. A non-object
				// element therefore reaches that constructor as null, and its foreach throws.
				starUps[i] = new StarUpInfo(starUp[i] as SimpleJson.JsonObject);
				
			}

			for (int i = 0; i < starConsume.Length; i++)
			{
				starConsumes[i] = new StarConsumeInfo(starConsume[i] as SimpleJson.JsonObject);
			}
		
			starupsl = jsonOb["starupsl"].hlpGetArrayFromJson();
			flyvelocity = jsonOb["flyvelocity"].hlpGetArrayFromJson();
			initbullet = jsonOb["initbullet"].hlpGetArrayFromJson();
			clipCount = jsonOb["clip"].hlpGetArrayFromJson();
			reloadclip = jsonOb["reloadclip"].hlpGetArrayFromJson();
			oncebullet = jsonOb["oncebullet"].hlpGetArrayFromJson();
			firerange = jsonOb["firerange"].hlpGetArrayFromJson();
			fireinterval = jsonOb["fireinterval"].hlpGetArrayFromJson();
			attack = jsonOb["attack"].hlpGetArrayFromJson();
			attackradius = jsonOb["attackradius"].hlpGetArrayFromJson();
			attackangle = jsonOb["attackangle"].hlpGetArrayFromJson();
			breakarmor = jsonOb["breakarmor"].hlpGetArrayFromJson();
			criticalharm = jsonOb["criticalharm"].hlpGetArrayFromJson();
			hit = jsonOb["hit"].hlpGetArrayFromJson();
			turretrotation = jsonOb["turretrotation"].hlpGetArrayFromJson();
			armor = jsonOb["armor"].hlpGetArrayFromJson();
			healthpoint = jsonOb["healthpoint"].hlpGetArrayFromJson();
			speed = jsonOb["speed"].hlpGetArrayFromJson();
			chassisrotation = jsonOb["chassisrotation"].hlpGetArrayFromJson();
			lockoptime = jsonOb["lockoptime"].hlpGetArrayFromJson();
			fight = jsonOb["fight"].hlpGetArrayFromJson();
			// cd is read as a single int, not as a per-star array like the neighbouring stats.
			cd = jsonOb["cd"].hlpObjectToInt();
			attackdamp = jsonOb["attackdamp"].hlpGetArrayFromJson();
            attackradiusdamp = jsonOb["attackdamp"].hlpGetArrayFromJson();
			view = jsonOb["view"].hlpGetArrayFromJson();
		}

        /// <summary>
        /// The asset name is always the battle icon itself. The bundle is icon_item for names
        /// starting with "icon" and icon_buff for names starting with "buff"; any other name gives
        /// an empty string. Example: "buff_fire" gives bundle icon_buff and asset buff_fire.
        /// </summary>
        public void eqpGetBattleIcon(out string bundleName,out string assetName)
        {
            bundleName = string.Empty;
            assetName = battleicon;
            if (battleicon.StartsWith("icon"))
            {
                bundleName = "icon_item";
            }else if (battleicon.StartsWith("buff"))
            {
                bundleName = "icon_buff";
            }
        }
	}
	
	/// <summary>
	/// 装备配置数据
	/// </summary>
	public class DataEquip : JsonDataObjBase
	{
		private Dictionary<string, EquipInfo> dataEquips = new Dictionary<string, EquipInfo>();

		public DataEquip()
		{
			
		}

		/// <summary>
		/// Each property becomes one EquipInfo, and a key repeated across calls overwrites the
		/// earlier record.
		/// </summary>
		public override void jsdInit( string key, SimpleJson.JsonObject jsd )
		{
			foreach(KeyValuePair<string, object> itm in jsd)
			{
                dataEquips[itm.Key] = new EquipInfo(itm.Value);  
			}
		}

        /// <summary>
        /// Returns null for an unknown equip id instead of throwing.
        /// </summary>
        public EquipInfo eqpGetEquip(string equipno)
        {
            if(!dataEquips.ContainsKey(equipno))
            {
                return null;
            }
            return dataEquips[equipno];
        }
	}
