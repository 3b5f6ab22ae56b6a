/*
 * Maps a requested type to one concrete type and creates it with the given constructor arguments.
 * An unregistered type yields default, which is null for reference types, and a later Register
 * replaces an earlier mapping.
 */
using System;
using System.Collections.Generic;

namespace QuabeRa.Utils;

public static class TypeRepository
{
    static readonly Dictionary<Type, Type> types = new Dictionary<Type, Type>();

    public static void Register<T>(Type type) => types[typeof(T)] = type;

    public static T Create<T>(params object[] args)
    {
        return types.TryGetValue(typeof(T), out var type) ? (T)Activator.CreateInstance(type, args) : default;
    }
}
