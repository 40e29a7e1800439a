/*
 * Unity entry point: Start launches the AppFacade singleton's startup.
 */
using UnityEngine;

namespace LuaFramework { 
	public class Main : MonoBehaviour {
		void Start() {
            AppFacade.Instance.StartUp();   //启动游戏
        }
	}
}
