/*
 * Declares an empty MonoBehaviour in the Consolation namespace, with no behaviour.
 */
using UnityEngine;

namespace Consolation
{
    class TestConsole : MonoBehaviour
    {
    }
}
