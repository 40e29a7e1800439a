/*
 * Declares IFire, whose target call takes untyped bullets, a spell id and a flag defaulting to
 * false.
 */
using UnityEngine;


public interface IFire
{
    void iFireTarget(object rmBullets, string spellId, bool isPlayerFire = false);
}
