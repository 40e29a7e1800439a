// Stand-in for the LuaFramework core: the manager that owns the ToLua LuaState and loads Lua modules from the game's "lua" asset bundles.
//
// Where Lua modules come from:
// - InitStart(bundleNames) opens each named bundle ("lua" and "lua_*", listed by the game's asset
//   index) with AssetBundle.LoadFromFile at the path TankLoader.loaderGetBundleURL gives for it.
//   A bundle of the engine stand-in is a folder whose files are its assets.
// - A module is one TextAsset holding its Lua source. The module "A.B.C" (require "A.B.C", or
//   "A/B/C") is the asset named "A.B.C.lua", i.e. a bundle file such as "A.B.C.lua.txt" or
//   "A.B.C.lua.bytes": the module name with '/' written as '.', then ".lua" and the file's own
//   extension. The bundles are asked in the order InitStart got them; the first one that has the
//   asset gives the source. Example: LuaEntry is "LuaEntry.lua.txt" in the bundle folder "lua".
// The Lua layer's frame: while a state runs, each frame calls LuaEntry.Update(deltaTime) once the
// loader has required LuaEntry (the Lua parts whose times run, such as the garage's chest box).
using System;
using System.Collections.Generic;
using System.Text;
using LuaInterface;
using UnityEngine;

namespace LuaFramework
{
    public class LuaManager : Manager
    {
        private LuaState lua;
        private readonly List<AssetBundle> bundles = new List<AssetBundle>();
        private LuaFunction update;

        /// <summary>
        /// The running state: null before InitStart and after Close.
        /// </summary>
        internal LuaState State
        {
            get { return lua; }
        }

        /// <summary>
        /// Opens the named lua bundles as the module source (replacing any opened before), then
        /// makes sure a state is running: the first call, and the first after Close, creates it,
        /// with the wraps bound (LuaBinder.Bind) and the bundles as its module loader.
        /// </summary>
        public void InitStart(string[] bundleNames)
        {
            UnloadBundles();
            foreach (string bundleName in bundleNames)
            {
                string path = TankLoader.instance.loaderGetBundleURL(bundleName, Application.streamingAssetsPath);
                AssetBundle bundle = AssetBundle.LoadFromFile(path);
                if (bundle == null)
                {
                    Debug.LogError(string.Format("LuaManager: no lua bundle {0} at {1}", bundleName, path));
                    continue;
                }
                bundles.Add(bundle);
            }
            Debug.Log(string.Format("LuaManager: {0} of {1} lua bundles opened", bundles.Count, bundleNames.Length));
            OpenState();
        }

        /// <summary>
        /// Runs require(module). A module that is missing or fails is logged and the game goes on.
        /// </summary>
        public void Require(string module)
        {
            if (lua == null)
            {
                Debug.LogError("LuaManager: require " + module + " with no Lua state");
                return;
            }
            try
            {
                lua.Require(module);
            }
            catch (Exception e)
            {
                Debug.LogError(string.Format("LuaManager: require {0} failed: {1}", module, e.Message));
            }
        }

        /// <summary>
        /// A full garbage collection of the Lua state.
        /// </summary>
        public void LuaGC()
        {
            if (lua != null)
            {
                lua.LuaGC();
            }
        }

        /// <summary>
        /// Disposes the state and unloads the lua bundles. InitStart starts again from scratch.
        /// </summary>
        public void Close()
        {
            if (update != null)
            {
                update.Dispose();
                update = null;
            }
            if (lua != null)
            {
                lua.Dispose();
                lua = null;
            }
            UnloadBundles();
        }

        void Update()
        {
            if (lua == null)
            {
                return;
            }
            if (update == null)
            {
                update = lua.GetFunction("LuaEntry.Update");
            }
            if (update != null)
            {
                Util.CallMethodP(update, Time.deltaTime);
            }
        }

        void OnDestroy()
        {
            Close();
        }

        private void OpenState()
        {
            if (lua != null)
            {
                return;
            }
            lua = new LuaState();
            lua.AddLoader(ReadModule);
            LuaBinder.Bind(lua);
            lua.Start();
        }

        private byte[] ReadModule(string module)
        {
            string assetName = module.Replace('/', '.') + ".lua";
            foreach (AssetBundle bundle in bundles)
            {
                TextAsset source = bundle.LoadAsset<TextAsset>(assetName);
                if (source != null)
                {
                    return Encoding.UTF8.GetBytes(source.text);
                }
            }
            return null;
        }

        private void UnloadBundles()
        {
            foreach (AssetBundle bundle in bundles)
            {
                if (bundle != null)
                {
                    bundle.Unload(true);
                }
            }
            bundles.Clear();
        }
    }
}
