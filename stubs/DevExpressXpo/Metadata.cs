// Stand-in for DevExpress XPO's class metadata: a persistent class's table, its columns and its association collections.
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
        // The columns besides Oid: the class's public fields and public read-write properties.
        internal readonly List<XPMemberInfo> Members = new List<XPMemberInfo>();
        // The collection properties marked with [Association].
        internal readonly List<PropertyInfo> Collections = new List<PropertyInfo>();

        private XPClassInfo(Type type)
        {
            ClassType = type;
            // The table takes the class's short name, and every public field and read-write
            // property becomes a column; attributes such as Persistent or NonPersistent, which XPO
            // reads to rename tables or skip members, are not looked at here.
            TableName = type.Name;
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                Members.Add(new XPMemberInfo(field, field.FieldType));
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (typeof(XPCollection).IsAssignableFrom(property.PropertyType))
                {
                    if (property.IsDefined(typeof(AssociationAttribute), false)) Collections.Add(property);
                }
                else if (property.GetSetMethod() != null && property.GetGetMethod() != null && property.GetIndexParameters().Length == 0)
                {
                    Members.Add(new XPMemberInfo(property, property.PropertyType));
                }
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
        internal XPMemberInfo Partner(string association, Type ownerType)
        {
            return Members.Find(m => AssociationName(m.Member) == association && m.MemberType.IsAssignableFrom(ownerType));
        }

        internal XPObject CreateObject(Session session)
        {
            return (XPObject)Activator.CreateInstance(ClassType, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                null, new object[] { session }, null);
        }
    }

    // A column: a public field or read-write property.
    public sealed class XPMemberInfo
    {
        internal readonly MemberInfo Member;
        internal readonly Type MemberType;

        internal XPMemberInfo(MemberInfo member, Type type)
        {
            Member = member;
            MemberType = type;
        }

        internal string Name
        {
            get { return Member.Name; }
        }

        internal bool IsAggregated
        {
            get { return Member.IsDefined(typeof(AggregatedAttribute), false); }
        }

        internal object GetValue(object obj)
        {
            FieldInfo field = Member as FieldInfo;
            return field != null ? field.GetValue(obj) : ((PropertyInfo)Member).GetValue(obj, null);
        }

        internal void SetValue(object obj, object value)
        {
            FieldInfo field = Member as FieldInfo;
            if (field != null) field.SetValue(obj, value);
            else ((PropertyInfo)Member).SetValue(obj, value, null);
        }
    }
}
