/*
 * Validation strictness, from none through quick to robust, numbered zero to two.
 */
namespace DigitalOpus.MB.Core
{
    public enum MB2_ValidationLevel
    {
        none,
        quick,
        robust
    }
}
