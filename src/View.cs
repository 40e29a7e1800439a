/*
 * View component whose OnMessage does nothing unless a subclass overrides it.
 */
using UnityEngine;

public class View : Base, IView {
	public virtual void OnMessage(IMessage message) {
		
	}
}
