/*
 * Window with no behavior of its own: open and close only pass their arguments on to the base
 * Window.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;
using System.Collections.Generic;

public class DriversWindow : Window
{
    public DriversWindow()
        : base()
    {
    }

    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
        
    }
    public override void close(bool playTween)
    {
        base.close(playTween);
    }

  
}
