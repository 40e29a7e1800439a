/*
 * Holds an inspector-assigned list of Unity objects in resMaps.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectHolder : MonoBehaviour
{
    public List<Object> resMaps;
}
