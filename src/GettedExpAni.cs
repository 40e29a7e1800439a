/*
 * Passes a playAni call on to the linked FightingResultWindow's getexpAni.
 */
using UnityEngine;

public class GettedExpAni : MonoBehaviour {


    public FightingResultWindow fr;
    public void playAni() {

        fr.getexpAni();
    }
}
