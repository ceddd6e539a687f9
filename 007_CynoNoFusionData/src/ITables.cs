/*
 * Contract for a table collection: count, lookup by index object, create, delete.
 */
using System;

namespace CynoNo.Fusion.Data
{
    public interface ITables
    {
        int Count { get; }
        Table this[Object Index] { get; }
        bool Create(string Name);
        bool Delete(Object Index);
    }
}
