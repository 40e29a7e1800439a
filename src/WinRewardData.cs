/*
 * Holds one reward's type key and the amount shown for it.
 */
using UnityEngine;

public class WinRewardData {
	public string type;
	public int count;

	public WinRewardData(string type, int count) {
		this.type = type;
		this.count = count;
	}
}
