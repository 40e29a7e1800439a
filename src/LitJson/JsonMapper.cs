/*
 * Declares member metadata (member info, field-or-property flag, member type) and delegates for
 * custom export, custom import and wrapper creation.
 */
using System;
using System.Reflection;

namespace LitJson
{
    internal struct PropertyMetadata
    {
        public MemberInfo Info;
        public bool IsField;
        public Type Type;
    }

    public delegate void ExporterFunc(object obj, JsonWriter writer);

    public delegate object ImporterFunc(object input);

    public delegate IJsonWrapper WrapperFactory();
}
