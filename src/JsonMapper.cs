/*
 * Holds the reflection record kept for each mapped member, with a flag that tells a field from a
 * property, and the delegate shapes for custom exporters, importers and wrapper factories.
 */
using System;
using LitJson;
using System.Reflection;

internal enum Condition
{
    InArray,
    InObject,
    NotAProperty,
    Property,
    Value
}

internal struct PropertyMetadata
{
    public MemberInfo Info;
    public bool IsField;
    public Type Type;
}

internal delegate void ExporterFunc(object obj, JsonWriter writer);

public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

internal delegate object ImporterFunc(object input);

public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

public delegate IJsonWrapper WrapperFactory();
