/*
 * Declares an empty MonoBehaviour, so attaching it adds a component with no behavior.
 */
using UnityEngine;

public class T4MPartSC : MonoBehaviour
{
}
