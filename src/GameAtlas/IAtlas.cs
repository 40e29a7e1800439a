/*
 * Declares an atlas contract that exposes one operation, resetSprite.
 */
using UnityEngine;
using DigitalOpus.MB.Core;

namespace GameAtlas
{
    public interface IAtlas
    {
        void resetSprite();
    }
}
