// Stand-in for DevExpress XPO's class metadata: a persistent class's table, its column fields and its association collections.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DevExpress.Xpo.Metadata
{
    public sealed class XPClassInfo
    {
        private static readonly Dictionary<Type, XPClassInfo> classes = new Dictionary<Type, XPClassInfo>();

        internal readonly Type ClassType;
        internal readonly string TableName;
        // The columns besides Oid: the class's public instance fields.
        internal readonly List<FieldInfo> Members = new List<FieldInfo>();
        // The collection properties marked with [Association].
        internal readonly List<PropertyInfo> Collections = new List<PropertyInfo>();

        private XPClassInfo(Type type)
        {
            ClassType = type;
            TableName = type.Name;
            Members.AddRange(type.GetFields(BindingFlags.Public | BindingFlags.Instance));
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.IsDefined(typeof(AssociationAttribute), false) && typeof(XPCollection).IsAssignableFrom(property.PropertyType))
                    Collections.Add(property);
            }
        }

        internal static XPClassInfo Get(Type type)
        {
            lock (classes)
            {
                XPClassInfo info;
                if (!classes.TryGetValue(type, out info)) classes.Add(type, info = new XPClassInfo(type));
                return info;
            }
        }

        internal static string AssociationName(MemberInfo member)
        {
            AssociationAttribute association = (AssociationAttribute)Attribute.GetCustomAttribute(member, typeof(AssociationAttribute));
            return association == null ? null : association.Name;
        }

        // The reference field on this class's side of the named association with an owner of the given type.
        internal FieldInfo Partner(string association, Type ownerType)
        {
            return Members.Find(f => AssociationName(f) == association && f.FieldType.IsAssignableFrom(ownerType));
        }

        internal XPObject CreateObject(Session session)
        {
            return (XPObject)Activator.CreateInstance(ClassType, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                null, new object[] { session }, null);
        }
    }
}
