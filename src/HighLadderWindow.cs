/*
 * Window subclass with no members of its own; its behavior comes from Window.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighLadderWindow : Window
{
    
}
