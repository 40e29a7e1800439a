// Stand-in for the LuaFramework core: the application facade that starts the framework and keeps its managers by name.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Managers are components of one GameObject: the scene's root object named "GameManager" when
/// there is one, otherwise a new object of that name kept across scene loads.
/// </summary>
public class AppFacade
{
    private const string ManagerObjectName = "GameManager";

    private static AppFacade instance;

    private readonly Dictionary<string, Component> managers = new Dictionary<string, Component>();
    private GameObject managerObject;

    public static AppFacade Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AppFacade();
            }
            return instance;
        }
    }

    /// <summary>
    /// Runs StartUpCommand with a "StartUp" message.
    /// </summary>
    public void StartUp()
    {
        new StartUpCommand().Execute(new Message("StartUp", null, null));
    }

    /// <summary>
    /// Adds a T component under typeName; a manager already kept under that name (and not
    /// destroyed) is returned instead of adding a second one.
    /// </summary>
    public T AddManager<T>(string typeName) where T : Component
    {
        Component existing;
        if (managers.TryGetValue(typeName, out existing) && existing != null)
        {
            return existing as T;
        }
        T manager = ManagerObject().AddComponent<T>();
        managers[typeName] = manager;
        return manager;
    }

    /// <summary>
    /// The manager kept under typeName, or null when there is none (or it was destroyed).
    /// </summary>
    public T GetManager<T>(string typeName) where T : class
    {
        Component manager;
        if (!managers.TryGetValue(typeName, out manager) || manager == null)
        {
            return null;
        }
        return manager as T;
    }

    private GameObject ManagerObject()
    {
        if (managerObject == null)
        {
            managerObject = GameObject.Find(ManagerObjectName);
            if (managerObject == null)
            {
                managerObject = new GameObject(ManagerObjectName);
                Object.DontDestroyOnLoad(managerObject);
            }
        }
        return managerObject;
    }

    private sealed class Message : IMessage
    {
        private readonly string name;

        public Message(string name, object body, string type)
        {
            this.name = name;
            Body = body;
            Type = type;
        }

        public string Name
        {
            get { return name; }
        }

        public object Body { get; set; }

        public string Type { get; set; }
    }
}
