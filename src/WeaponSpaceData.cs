/*
 * Interfaces for message-driven commands. IController maps message names to command types and
 * views to command names, then executes commands for an IMessage, which carries a name, an untyped
 * body and a type.
 */
using UnityEngine;


public interface ICommand
{
	void Execute(IMessage message);
}

public interface IController
{
	void RegisterCommand(string messageName, System.Type commandType);

	void RegisterViewCommand(IView view, string[] commandNames);

	void ExecuteCommand(IMessage message);

	void RemoveCommand(string messageName);

	void RemoveViewCommand(IView view, string[] commandNames);

	bool HasCommand(string messageName);
}

public interface IMessage
{
	string Name { get; }
	object Body { get; set; }
	string Type { get; set; }

	string ToString();
}

public interface IView
{
	void OnMessage(IMessage message);
}
