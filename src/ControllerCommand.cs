/*
 * Base command whose Execute does nothing until a subclass overrides it.
 */
using UnityEngine;

public class ControllerCommand : ICommand {
	public virtual void Execute(IMessage message) {
		
	}
}
