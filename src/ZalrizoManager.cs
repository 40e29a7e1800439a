/*
 * Singleton MonoBehaviour that holds the state of the terms check. Awake registers the instance,
 * and every static member uses it, so the component must be awake first. InitTerm runs only once
 * because of a static flag. It activates sdkHolder if one is assigned and marks the state met,
 * which isVerificationPass then reports.
 */
using UnityEngine;

///
/// @brief Ruled by Apple to Show Term&Rule URL Link that clear separated two stages. #tRule.1
///
public class ZalrizoManager : MonoBehaviour{
	
	public enum TERM_URL {
		URL_EULA = 0x00,
		URL_TOS = 0x01,
		URL_PRIVACYPOLICY = 0x02,
	} ;
	
	public enum TERM_VERIFIY_STATE {
		TVS_NONE = 0x00,
		TVS_NOT_MET = 0x01,
		TVS_MET = 0x02,
		TVS_WAIT = 0x03,
	};
	
	/// <summary>
	/// Starts at TVS_NONE. InitTerm is the only code here that changes it.
	/// </summary>
	TERM_VERIFIY_STATE verificationState = TERM_VERIFIY_STATE.TVS_NONE;
	
	private static ZalrizoManager instance = null;

    public GameObject sdkHolder;

    
    #region INIT AND DESTROY

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        
    }

    /// <summary>
    /// InitTerm, 当法律手续检查通过后, 再调用Terms初始化
    /// </summary>
    private static bool isInitTerm = false;
    public static void InitTerm()
    {
        if (isInitTerm)
        {
            return;
        }

        isInitTerm = true;

        if (instance.sdkHolder != null)
        {
            instance.sdkHolder.SetActive(true);
        }
        instance.verificationState = TERM_VERIFIY_STATE.TVS_MET;
    }
   
    #endregion
    
    #region QUERY FUNCTION
    public static TERM_VERIFIY_STATE isVerificationPass()
    {
        return instance.verificationState;
    }
    #endregion
    
    public static void PopTermURL( TERM_URL termURL )
    {
        
    }
    
    private static int curShowCount = 0;
    public static void ActivateOffersUI( bool isActive )
    {
        
    }
}
