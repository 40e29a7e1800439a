/*
 * Serializable position, rotation and scale stored as Vector3 values; scale defaults to one.
 */
using UnityEngine;

[System.Serializable]
public class TransformInfo
{
	public Vector3 position;
	public Vector3 rotation;
	public Vector3 scale = Vector3.one;
}
