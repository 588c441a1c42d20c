/*
 * Declares the core JSON types: a node interface that works as a list, an ordered dictionary and a
 * scalar holder, with typed getters, setters and serialization. It also lists the token kinds a
 * reader emits, the value kinds a node can hold and the parser's grammar symbols.
 */
using System;
using LitJson;
using System.Collections;
using System.Collections.Specialized;

public interface IJsonWrapper : IList, ICollection, IDictionary, IEnumerable, IOrderedDictionary
{
    bool IsArray { get; }

    bool IsBoolean { get; }

    bool IsDouble { get; }

    bool IsInt { get; }

    bool IsLong { get; }

    bool IsObject { get; }

    bool IsString { get; }

    bool GetBoolean();

    double GetDouble();

    int GetInt();

    JsonType GetJsonType();

    long GetLong();

    string GetString();

    void SetBoolean(bool val);

    void SetDouble(double val);

    void SetInt(int val);

    void SetJsonType(JsonType type);

    void SetLong(long val);

    void SetString(string val);

    string ToJson();

    void ToJson(JsonWriter writer);
}

public enum JsonToken
{
    None,
    ObjectStart,
    PropertyName,
    ObjectEnd,
    ArrayStart,
    ArrayEnd,
    Int,
    Long,
    Double,
    String,
    Boolean,
    Null
}

public enum JsonType
{
    None,
    Object,
    Array,
    String,
    Int,
    Long,
    Double,
    Boolean
}

internal enum ParserToken
{
    /// <summary>
    /// Starts at 65536, one above the largest UTF-16 code unit, so a symbol never equals a
    /// character code held in the same int.
    /// </summary>
    None = 65536,
    Number = 65537,
    True = 65538,
    False = 65539,
    Null = 65540,
    CharSeq = 65541,
    Char = 65542,
    Text = 65543,
    Object = 65544,
    ObjectPrime = 65545,
    Pair = 65546,
    PairRest = 65547,
    Array = 65548,
    ArrayPrime = 65549,
    Value = 65550,
    ValueRest = 65551,
    String = 65552,
    End = 65553,
    Epsilon = 65554
}
