/*
 * Declares an external ordering of two objects, plus equality between comparators.
 */
namespace com.velvator.enum11
{
    public interface Comparator
    {
        int compare(object first, object second);

        bool equals(object obj);
    }
}
