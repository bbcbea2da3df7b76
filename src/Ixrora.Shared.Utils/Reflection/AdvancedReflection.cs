/*
 * Looks up types, methods and fields of one assembly by the row part of their metadata token, and
 * builds instances through an exactly matching constructor. Type lookups scan the Types property,
 * which calls GetTypes once and caches the array. Method and field lookups by row alone try each
 * cached type in order and keep the first hit. A lookup that finds nothing, or gets a null type,
 * returns null instead of throwing, though Types passes a GetTypes failure on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Ixrora.Shared.Utils.Reflection
{
    public class AdvancedReflection
    {
        private Assembly _assembly;
        private Type[] _types = null;

        public AdvancedReflection(Assembly assembly)
        { _assembly = assembly; }
        /// <summary>
        /// A null from FindType passes through to the overload below, which then returns null.
        /// </summary>
        public Object CreateInstance(
            Int32 tp_rid,
            Type[] tps_ctor,
            Object[] args,
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance)
        { return CreateInstance(FindType(tp_rid), tps_ctor, args, flags); }
        public Object CreateInstance(
            Type tp,
            Type[] tps_ctor,
            Object[] args,
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance)
        {
            if (tp == null) return null;
            // Binder and modifiers are null, so the constructor must match tps_ctor in count and
            // order; args must fit those types or Invoke throws.
            ConstructorInfo ctor = tp.GetConstructor(flags, null, tps_ctor, null);
            if (ctor != null) return ctor.Invoke(args);
            else return null;
        }
        public MethodInfo FindMethod(Int32 type_rid, Int32 method_rid)
        { return FindMethod(FindType(type_rid), method_rid); }
        /// <summary>
        /// Every type is visited, but once a match is set, later types are skipped, so the first
        /// type in GetTypes order wins.
        /// </summary>
        public MethodInfo FindMethod(Int32 method_rid)
        {
            MethodInfo method = null;
            Types.ToList().ForEach(
                delegate(Type t)
                {
                    if (method == null)
                    {
                        method = FindMethod(t, method_rid);
                    }
                });
            return method;
        }
        /// <summary>
        /// Same first-match scan as the method search above, over fields.
        /// </summary>
        public FieldInfo FindField(Int32 field_rid)
        {
            FieldInfo field = null;
            Types.ToList().ForEach(
                delegate(Type t)
                {
                    if (field == null)
                    {
                        field = FindField(t, field_rid);
                    }
                });
            return field;
        }
        public MethodInfo FindMethod(Type type, Int32 method_rid)
        {
            if (type == null) return null;

            // The top byte of MetadataToken names the metadata table; masking with 0x00FFFFFF
            // leaves the row, so token 0x06000012 matches method_rid 0x12. Inherited members are
            // not excluded, so a base type's member with the same row can match.
            IEnumerable<MethodInfo> methods = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(delegate(MethodInfo f) { return (f.MetadataToken & 0x00FFFFFF) == method_rid; });

            // First returns the earliest match in GetMethods order.
            if (methods != null && methods.Count() > 0)
            {
                return methods.First();
            }
            else return null;
        }
        public FieldInfo FindField(Int32 type_rid, Int32 field_rid)
        { return FindField(FindType(type_rid), field_rid); }
        public FieldInfo FindField(Type type, Int32 field_rid)
        {
            if (type == null) return null;

            IEnumerable<FieldInfo> fields = type.GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetField)
                .Where(delegate(FieldInfo f) { return (f.MetadataToken & 0x00FFFFFF) == field_rid; });

            if (fields != null && fields.Count() > 0)
            {
                return fields.First();
            }
            else return null;
        }
        public Type FindType(String FullName)
        {
            return _assembly.GetType(FullName);
        }
        public Type FindType(Int32 rid)
        {
            // Rows are compared the same way as for members, so rid 2 matches the type whose token
            // is 0x02000002.
            IEnumerable<Type> tps = Types.Where(delegate(Type t) { return (t.MetadataToken & 0x00FFFFFF) == rid; });
            if (tps != null && tps.Count() > 0)
            {
                return tps.First();
            }
            else return null;
        }
        public EventInfo[] GetEvents(Int32 type_rid)
        {
            Type tp = FindType(type_rid);
            // GetEvents without flags gives public events only; an unknown rid yields null, not an
            // empty array.
            return (tp != null) ? tp.GetEvents() : null;
        }
        public Type[] Types
        {
            get
            {
                try
                {
                    // GetTypes runs once and its result is cached. If it throws, the error is
                    // printed and thrown on to the caller.
                    if (_types == null) _types = _assembly.GetTypes();
                }
                catch (Exception e) { Console.WriteLine(e.ToString()); throw; }
                return _types;
            }
        }
    }
}
