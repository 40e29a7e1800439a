/*
 * Base component that runs a subclass's init on Start and fini on OnDestroy.
 */
using UnityEngine;

//自动初始化的widget
public abstract class UIWidget : MonoBehaviour, IUIWidget
{
    void Start()
    {
        init();
    }
    
    void OnDestroy()
    {
        fini();
    }

    public abstract void init();
    public abstract void fini();
}
