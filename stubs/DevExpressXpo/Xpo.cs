// Stand-in for DevExpress XPO's object layer (persistent objects, sessions, collections), written from the Studio's storage calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    // Pairs a collection property with the reference field on the other side.
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class AssociationAttribute : Attribute
    {
        public AssociationAttribute(string name) { Name = name; }

        public string Name { get; private set; }
    }

    // The marked reference or collection is part of its owner: saved and deleted with it.
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class AggregatedAttribute : Attribute
    {
    }

    public interface IDataLayer
    {
    }

    public static class XpoDefault
    {
        public static IDataLayer DataLayer { get; set; }

        /// <summary>
        /// autoCreateOption is not read, and only a string with XpoProvider=SQLite and a Data
        /// Source is accepted, since any other makes SqliteDataLayer throw ArgumentException; XPO
        /// instead picks among many providers by the XpoProvider part.
        /// </summary>
        public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption autoCreateOption)
        {
            return new SqliteDataLayer(connectionString);
        }
    }

    // A persistent object: an integer key (Oid) and its class's public fields as columns.
    public class XPObject
    {
        private readonly Dictionary<string, XPCollection> collections = new Dictionary<string, XPCollection>();

        public XPObject(Session session)
        {
            Session = session;
            Oid = -1;
        }

        protected XPObject() : this(Session.DefaultSession)
        {
        }

        public int Oid { get; internal set; }

        public Session Session { get; private set; }

        internal bool IsDeleted { get; set; }

        public void Save()
        {
            Session.Save(this);
        }

        public void Delete()
        {
            Session.Delete(this);
        }

        // Reads the object's columns again; its collections are read again when next used.
        public void Reload()
        {
            Session.Reload(this);
            foreach (XPCollection collection in collections.Values) collection.Reload();
        }

        protected XPCollection<T> GetCollection<T>(string propertyName) where T : XPObject
        {
            XPCollection collection;
            if (!collections.TryGetValue(propertyName, out collection))
            {
                collection = new XPCollection<T>(Session, this, GetType().GetProperty(propertyName));
                collections.Add(propertyName, collection);
            }
            return (XPCollection<T>)collection;
        }

        // The association collections already read, by association name.
        internal XPCollection LoadedCollection(string association)
        {
            foreach (XPCollection collection in collections.Values)
            {
                if (collection.Association == association) return collection;
            }
            return null;
        }

        internal IEnumerable<XPCollection> LoadedCollections
        {
            get { return collections.Values; }
        }
    }

    // Holds the objects read from one data layer, one instance per row, and saves and deletes them.
    public class Session
    {
        private static Session defaultSession;

        private readonly IDataLayer dataLayer;
        private readonly Dictionary<Type, Dictionary<int, XPObject>> objects = new Dictionary<Type, Dictionary<int, XPObject>>();
        private readonly HashSet<XPObject> saving = new HashSet<XPObject>();

        public Session(IDataLayer layer)
        {
            dataLayer = layer;
        }

        // The session on XpoDefault.DataLayer, used by objects and collections made without one.
        public static Session DefaultSession
        {
            get { return defaultSession ?? (defaultSession = new Session(null)); }
        }

        // Forgets the objects read; the next use reads them from the file again.
        public void Disconnect()
        {
            objects.Clear();
        }

        private SqliteDataLayer DataLayer
        {
            get
            {
                SqliteDataLayer layer = (dataLayer ?? XpoDefault.DataLayer) as SqliteDataLayer;
                if (layer == null) throw new InvalidOperationException("The session has no data layer.");
                return layer;
            }
        }

        private Dictionary<int, XPObject> Objects(Type type)
        {
            Dictionary<int, XPObject> map;
            if (!objects.TryGetValue(type, out map)) objects.Add(type, map = new Dictionary<int, XPObject>());
            return map;
        }

        internal List<XPObject> Load(XPClassInfo info, string where, List<object> args)
        {
            List<XPObject> result = new List<XPObject>();
            foreach (object[] row in DataLayer.Select(info, where, args))
            {
                int oid = Convert.ToInt32(row[0]);
                XPObject obj;
                if (!Objects(info.ClassType).TryGetValue(oid, out obj))
                {
                    obj = info.CreateObject(this);
                    obj.Oid = oid;
                    Objects(info.ClassType).Add(oid, obj);
                    Fill(info, obj, row);
                }
                result.Add(obj);
            }
            return result;
        }

        private void Fill(XPClassInfo info, XPObject obj, object[] row)
        {
            for (int i = 0; i < info.Members.Count; i++)
            {
                XPMemberInfo member = info.Members[i];
                object value = row[i + 1];
                if (typeof(XPObject).IsAssignableFrom(member.MemberType))
                    member.SetValue(obj, value is DBNull ? null : GetObjectByKey(member.MemberType, Convert.ToInt32(value)));
                else
                    member.SetValue(obj, SqliteDataLayer.FromDb(value, member.MemberType));
            }
        }

        // Reads a saved object's columns again from the file.
        internal void Reload(XPObject obj)
        {
            if (obj.Oid <= 0) return;
            XPClassInfo info = XPClassInfo.Get(obj.GetType());
            foreach (object[] row in DataLayer.Select(info, "\"Oid\" = @p0", new List<object> { obj.Oid }))
                Fill(info, obj, row);
        }

        internal XPObject GetObjectByKey(Type type, int oid)
        {
            XPObject obj;
            if (Objects(type).TryGetValue(oid, out obj)) return obj;
            List<XPObject> found = Load(XPClassInfo.Get(type), "\"Oid\" = @p0", new List<object> { oid });
            return found.Count > 0 ? found[0] : null;
        }

        // Writes the object; new or aggregated references first, aggregated collections after.
        internal void Save(XPObject obj)
        {
            if (obj.IsDeleted || !saving.Add(obj)) return;
            try
            {
                XPClassInfo info = XPClassInfo.Get(obj.GetType());
                object[] values = new object[info.Members.Count];
                for (int i = 0; i < values.Length; i++)
                {
                    object value = info.Members[i].GetValue(obj);
                    XPObject reference = value as XPObject;
                    if (reference != null && (reference.Oid <= 0 || info.Members[i].IsAggregated))
                        reference.Save();
                    values[i] = value;
                }
                if (obj.Oid > 0)
                {
                    DataLayer.Update(info, obj.Oid, values);
                }
                else
                {
                    obj.Oid = DataLayer.Insert(info, values);
                    Objects(info.ClassType)[obj.Oid] = obj;
                }
                foreach (XPCollection collection in obj.LoadedCollections)
                {
                    if (!collection.Aggregated) continue;
                    foreach (XPObject child in collection.Objects.ToArray()) child.Save();
                }
            }
            finally
            {
                saving.Remove(obj);
            }
        }

        // Deletes the object with its aggregated parts and takes it out of its owners' collections.
        internal void Delete(XPObject obj)
        {
            if (obj.IsDeleted) return;
            obj.IsDeleted = true;
            XPClassInfo info = XPClassInfo.Get(obj.GetType());
            foreach (PropertyInfo property in info.Collections)
            {
                if (!property.IsDefined(typeof(AggregatedAttribute), false)) continue;
                XPCollection collection = (XPCollection)property.GetValue(obj, null);
                foreach (XPObject child in collection.Objects.ToArray()) child.Delete();
            }
            foreach (XPMemberInfo member in info.Members)
            {
                XPObject reference = member.GetValue(obj) as XPObject;
                if (reference == null) continue;
                if (member.IsAggregated) reference.Delete();
                XPCollection owner = reference.LoadedCollection(XPClassInfo.AssociationName(member.Member));
                if (owner != null) owner.Objects.Remove(obj);
            }
            if (obj.Oid > 0)
            {
                // The row is removed at once in this stub, unlike XPO, which by default marks
                // XPObject rows as deleted through a GCRecord column and purges them later.
                DataLayer.Delete(info, obj.Oid);
                Objects(info.ClassType).Remove(obj.Oid);
            }
        }
    }

    // The objects of one class in a session (those the Criteria fits), or an owner's side of an association.
    public class XPCollection
    {
        private readonly XPObject owner;
        private readonly XPMemberInfo partner;
        private Session session;
        private CriteriaOperator criteria;
        private bool loaded;

        internal readonly Type ObjectType;
        internal readonly List<XPObject> Objects = new List<XPObject>();
        internal readonly string Association;
        internal readonly bool Aggregated;

        public XPCollection(Type objectType) : this(Session.DefaultSession, objectType, null, null)
        {
        }

        internal XPCollection(Session session, Type objectType, XPObject owner, PropertyInfo property)
        {
            this.session = session;
            this.owner = owner;
            ObjectType = objectType;
            if (owner != null)
            {
                Association = XPClassInfo.AssociationName(property);
                Aggregated = property.IsDefined(typeof(AggregatedAttribute), false);
                partner = XPClassInfo.Get(objectType).Partner(Association, owner.GetType());
                if (partner == null) throw new InvalidOperationException("Association '" + Association + "' has no reference in " + objectType.Name + ".");
            }
        }

        public Session Session
        {
            get { return session; }
            set { session = value; loaded = false; }
        }

        public CriteriaOperator Criteria
        {
            get { return criteria; }
            set { criteria = value; loaded = false; }
        }

        public int Count
        {
            get { Load(); return Objects.Count; }
        }

        public object this[int index]
        {
            get { Load(); return Objects[index]; }
        }

        public void Load()
        {
            if (!loaded) Reload();
        }

        public void Reload()
        {
            Objects.Clear();
            loaded = true;
            if (owner != null && owner.Oid <= 0) return;
            List<object> args = new List<object>();
            List<string> where = new List<string>();
            if (owner != null)
            {
                where.Add(SqliteDataLayer.Quote(partner.Name) + " = @p0");
                args.Add(owner.Oid);
            }
            // Only the equality and AND-group criteria of these stubs can be turned into SQL here,
            // unlike XPO, which evaluates the full range of criteria operators.
            string filter = criteria == null ? "" : criteria.ToSql(args);
            if (filter.Length > 0) where.Add(filter);
            Objects.AddRange(session.Load(XPClassInfo.Get(ObjectType), string.Join(" AND ", where.ToArray()), args));
        }

        internal void AddObject(XPObject obj)
        {
            Load();
            if (owner != null) partner.SetValue(obj, owner);
            if (!Objects.Contains(obj)) Objects.Add(obj);
        }

        internal bool RemoveObject(XPObject obj)
        {
            Load();
            if (owner != null && partner.GetValue(obj) == owner) partner.SetValue(obj, null);
            return Objects.Remove(obj);
        }
    }

    public class XPCollection<T> : XPCollection, IEnumerable<T> where T : XPObject
    {
        public XPCollection(Session session) : base(session, typeof(T), null, null)
        {
        }

        internal XPCollection(Session session, XPObject owner, PropertyInfo property) : base(session, typeof(T), owner, property)
        {
        }

        public new T this[int index]
        {
            get { return (T)base[index]; }
        }

        public void Add(T newObject)
        {
            AddObject(newObject);
        }

        public bool Remove(T theObject)
        {
            return RemoveObject(theObject);
        }

        // The object with the given key among those the collection holds, or null.
        public T Lookup(int key)
        {
            Load();
            return (T)Objects.Find(o => o.Oid == key);
        }

        public IEnumerator<T> GetEnumerator()
        {
            Load();
            foreach (XPObject obj in Objects.ToArray()) yield return (T)obj;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
