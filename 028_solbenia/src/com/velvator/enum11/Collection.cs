/*
 * Declares a general contract for a group of objects: counting, membership tests, iteration
 * through Iterator, copying to arrays, single and bulk add, remove, retain, and clearing.
 */
namespace com.velvator.enum11
{
    public interface Collection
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

        bool removeAll(Collection collection);

        bool retainAll(Collection collection);

        void clear();

        bool equals(object obj);

        int hashCode();
    }
}
