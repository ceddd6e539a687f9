/*
 * A Response built from a message string, with the fixed value -2 passed to the base constructor.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace common.util.rif
{
    public class SystemErrorResponse : Response
    {
        [LineNumberTable(new byte[] { 159, 158, 105 }), MethodImpl(MethodImplOptions.NoInlining)]
        public SystemErrorResponse(System.String message) : base(-2, message)
        {
        }
    }
}
