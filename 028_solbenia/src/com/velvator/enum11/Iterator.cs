/*
 * Declares one-pass stepping over elements: a check for more, fetching the next, and removal.
 */
namespace com.velvator.enum11
{
    public interface Iterator
    {

        bool hasNext();

        object next();

        void remove();
    }
}
