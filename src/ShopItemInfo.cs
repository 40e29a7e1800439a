/*
 * Holds one shop entry parsed from a JSON object, including its list of price options. The
 * constructor reads each field once, passing most numeric text through getInt so blank values
 * become 0, and decodes the price field as a separate JSON array of triples. getShopTypes and
 * isMatchShopType both work on the comma-separated shoptype text.
 */
using System;

public class ShopPrice
{
	public int validTime;
	public int price;
	public int priceType;
}
/// <summary>
/// 商城物品属性
/// </summary>
public class ShopItemInfo
{
	public readonly int isNew;
	public readonly int isHot;
	public readonly int itemOrder;
	public readonly ShopPrice[] shopPrices;
	//个数
	public readonly int stack;
	public readonly int originalPrice;
	// 账号等级限制
	public readonly int userLvlimit;
    // vip等级限制
	public readonly int viplimit;
	// 段位等级限制
	public readonly int usertermlv;
	public readonly string shopno;
	public readonly string shopTableKey;
	public readonly string itemNo;
	public readonly string itemName;
	public readonly string frag;
	public readonly int star;
	public readonly string animationShow;
	public readonly string particles;

    // 军衔限制
    public readonly string militaryid;

    public readonly int activelimit;

	public readonly int goldcuplimit;

    public readonly int lgoldcuplimit;
    
	public readonly int legionlimit;
	// 成就限制
    public readonly string achievement;

	public ShopItemInfo(object jsd)
	{
		SimpleJson.JsonObject itmdata = jsd as SimpleJson.JsonObject;
		itemNo = itmdata["itemid"].ToString();
		shopno = itmdata["id"].ToString();
		shopTableKey = itmdata["shoptype"].ToString();
		itemOrder = getInt(itmdata["idx"].ToString());
		isNew = getInt(itmdata["isnew"].ToString());
		isHot = getInt(itmdata["ishot"].ToString());

		// The price field is JSON text for an array of [validTime, price, priceType] triples; each
		// becomes one ShopPrice in the same order.
		SimpleJson.JsonArray priceArray = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(itmdata["price"].ToString().Trim());
		shopPrices = new ShopPrice[priceArray.Count];
		for (int i = 0; i < shopPrices.Length; i++)
		{
			SimpleJson.JsonArray priceItem = (SimpleJson.JsonArray)priceArray[i];
			shopPrices[i] = new ShopPrice();
			shopPrices[i].validTime = getInt(priceItem[0].ToString());
			shopPrices[i].price = getInt(priceItem[1].ToString());
			shopPrices[i].priceType = getInt(priceItem[2].ToString());
		}

		stack = getInt(itmdata["num"].ToString());
		userLvlimit = getInt(itmdata["userlv"].ToString());
		viplimit = getInt(itmdata["uservip"].ToString());
		// Read through HelperUtils rather than getInt, unlike the numeric fields around it.
		usertermlv = HelperUtils.hlpObjectToInt(itmdata["usertermlv"]);
		star = getInt(itmdata["star"].ToString());
		frag = itmdata["frag"].ToString();
		animationShow = itmdata["show"].ToString();

		particles = itmdata["particle"].ToString();
		militaryid = itmdata["militaryrank"].ToString();

		activelimit = getInt(itmdata["activelimit"].ToString());

        goldcuplimit = getInt(itmdata["goldcup"].ToString());

        lgoldcuplimit = getInt(itmdata["lgoldcup"].ToString());
 
        legionlimit = getInt(itmdata["legionlv"].ToString());

		achievement = itmdata["achievement"].ToString();
	}

	/// <summary>
	/// Null, empty or whitespace-only text gives 0; other text goes to int.Parse, which allows
	/// surrounding spaces but throws FormatException on non-integers. getLong and getFloat follow
	/// the same rule.
	/// </summary>
	int getInt(string value)
	{
		if (value == null || string.IsNullOrEmpty(value.Trim())) 
			return 0;
		return int.Parse(value);
	}

	long getLong(string value)
	{
		if (value == null || string.IsNullOrEmpty(value.Trim())) 
			return 0;
		return long.Parse(value);
	}

	float getFloat(string value) 
    {
		if (value == null || string.IsNullOrEmpty(value.Trim()))
			return 0;
		return float.Parse(value);
	}
				
	public string[] getShopTypes() {
		return shopTableKey.Split(new char[] {','});
	}

	/// <summary>
	/// Tests shopType as a substring of the whole comma-separated text rather than comparing the
	/// entries from getShopTypes.
	/// </summary>
	public bool isMatchShopType(string shopType) {
		return shopTableKey.Contains(shopType);
	}
}
