/*
 * Redeclares each of the fifteen Collection operations under the name Set and adds none, so a Set
 * is usable wherever a Collection is expected; the Implements attribute names Collection as the
 * parent interface.
 */
namespace com.velvator.enum11
{
    using IKVM.Attributes;

    [Implements(new string[] { "com.velvator.enum11.Collection" })]
    public interface Set : Collection
    {

        int size();

        bool isEmpty();

        bool contains(object obj);

        Iterator iterator();

        object[] toArray();

        object[] toArray(object[] array);

        bool add(object obj);

        bool remove(object obj);

        bool containsAll(Collection collection);

        bool addAll(Collection collection);

        bool retainAll(Collection collection);

        bool removeAll(Collection collection);

        void clear();

        bool equals(object obj);

        int hashCode();
    }
}
