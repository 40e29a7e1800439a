/*
 * Abstract base for rank windows, which must implement refreshResult.
 */
using UnityEngine;

public abstract class BaseRankWindow : MonoBehaviour {

	public abstract void refreshResult(int teamid = -1,bool isOneToTwo = false,int teamId2 = 0);
}
