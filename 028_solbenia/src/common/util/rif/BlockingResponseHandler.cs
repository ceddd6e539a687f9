using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace common.util.rif
{
	/// <summary>  This class() may be used when application needs to send multiple
	/// *  synchronous requests in parallel.
	/// </summary>
	[Implements(new System.String[]{"common.util.rif.ResponseHandler"})]
    public class BlockingResponseHandler : java.lang.Object, ResponseHandler
    {
    	private Response response;
		
    	/// <summary> Constructs this Response Handler.</summary>
    	[LineNumberTable(12)]
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public BlockingResponseHandler()
    	{
    	}
		
    	/// <summary> Invoked to supply result of remote request invokation.</summary>
    	/// <param name="response">response on remote request.
    	/// </param>
    	[LineNumberTable(new byte[]{159, 159, 104, 103, 102, 127, 7})]
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public virtual void  onResponse(Response response)
    	{
    		lock(this)
    		{
    			this.response = response;
				
    			// important: wake up ALL threads
    			System.Threading.Monitor.PulseAll(this);
    		}
    	}
		
    	/// <summary> Blocks until response arrives. Each wait lasts at most the given time,
    	/// *  after which the wait is repeated.
    	/// </summary>
    	/// <param name="timeout">the time of each wait for the response (in milliseconds, 0 means no limit)
    	/// </param>
    	/// <returns>the response arrived
    	/// </returns>
    	/// <exception cref="java.lang.InterruptedException"> is thrown when interrupted, client needs to re-try
    	/// </exception>
    	[LineNumberTable(new byte[]{159, 173, 104, 107, 159, 12, 103})]
    	[MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new System.String[]{"java.lang.InterruptedException"})]
        public virtual Response getResponse(long timeout)
    	{
    		while (true)
    		{
    			lock (this)
    			{
    				if (this.response != null)
    				{
    					return this.response;
    				}
    				base.wait(timeout);
    			}
    		}
    	}
		
    	/// <summary> Blocks until response arrives.</summary>
    	/// <returns>the response arrived
    	/// </returns>
    	/// <exception cref="java.lang.InterruptedException"> is thrown when interrupted, client needs to re-try
    	/// </exception>
    	[LineNumberTable(25)]
    	[MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new System.String[]{"java.lang.InterruptedException"})]
        public virtual Response getResponse()
    	{
    		return getResponse(System.Int64.MaxValue);
    	}
    }
}
