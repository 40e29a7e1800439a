/*
 * Supplies MiniMap, through its static instance, with the map sprite, the world size it spans, and
 * its world origin.
 */
using UnityEngine;

public class MinimapRegister : MonoBehaviour
{
    public static MinimapRegister instance;

    public Sprite minimapTex;
    public float realSize;
    public Vector3 originalOffset = Vector3.zero;

    void Awake() {
        instance = this;
    }

    void Start() {
    }

    void Update() {
    }
}
