/*
 * Lets an object order itself against another through one int-returning comparison.
 */
namespace com.velvator.enum11
{
    public interface Comparable
    {
        int compareTo(object obj);
    }
}
