/*
 * Cacheable object exposing the Text element that shows a tutorial notice.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialNotice : ObjectCache {
	public Text textObj;
}
