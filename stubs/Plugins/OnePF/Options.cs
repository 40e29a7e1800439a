// Stand-in for the OnePF OpenIAB store billing plugin: the options the game passes to OpenIAB.init.
using System.Collections.Generic;

namespace OnePF
{
    public enum SearchStrategy
    {
        INSTALLER_THEN_BEST_FIT,
    }

    public class Options
    {
        public string[] availableStoreNames;
        public string[] prefferedStoreNames;
        public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
        public SearchStrategy storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
    }
}
