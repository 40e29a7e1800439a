/*
 * Declares an empty MonoBehaviour with no fields, methods or Unity message handlers.
 */
using UnityEngine;

public class T4MPlantObjSC : MonoBehaviour
{

}
