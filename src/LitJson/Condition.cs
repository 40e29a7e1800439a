/*
 * Internal markers for JSON contexts: inside an array, inside an object, property or not, value.
 */
namespace LitJson
{
    internal enum Condition
    {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
