/*
 * A Response built from caller data, with the fixed value -1 passed to the base constructor.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace common.util.rif
{
    public class ErrorResponse : Response
    {
        [LineNumberTable(new byte[] { 159, 157, 104 }), MethodImpl(MethodImplOptions.NoInlining)]
        public ErrorResponse(System.Object response_data) : base(-1, response_data)
        {
        }
    }
}
