/*
 * Provides the shared lifecycle and serialization base for requesters, with subclasses supplying
 * the transport through the do* hooks. init must succeed before requestVersionInfo or makeRequest
 * will call a hook, and close ends the object for good, so it cannot be initialized again. init
 * and close are serialized on their own lock, while the flags are guarded by the instance monitor.
 * The protected serialize and deserialize helpers all delegate to a single serializer built from
 * the storables passed to the constructor.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using common.util.storable;
using java.lang;
namespace common.util.rif {
[Implements(new string[] {
    "common.util.rif.Requester"
})]
public abstract class AbstractRequester:java.lang.Object, Requester {
    public const string CLSID = "$Id: AbstractRequester.java,v 1.1 2008-05-15 09:34:38 devuser Exp $";
    // Held across the whole of init and close so their hooks never overlap; flag checks use the
    // instance monitor instead, which isActive also takes through its Synchronized attribute.
    private readonly object initCloseLock = new java.lang.Object();
    [ThrowsAttribute(new string[] {
        "java.io.IOException"
    })]
    protected internal abstract void doInitialize();
    protected internal abstract void doClose();
    [ThrowsAttribute(new string[] {
        "java.io.IOException"
    })]
    protected internal abstract Versions doRequestVersions();
    [ThrowsAttribute(new string[] {
        "java.io.IOException"
    })]
    protected internal abstract void doMakeRequest(Request r, ResponseHandler rh);
    public abstract string getConnString();
    private readonly RequestResponseSerializer serializer;
    // closed never returns to false, and initialized is true only between a successful init and
    // close.
    private bool initialized = false, closed = false;
    // Throws before any hook runs if init has not yet succeeded, or if close has run, since close
    // clears initialized.
    private void  ensureActive()
    {
            lock(this){
                if (!initialized)
                {
                    throw new IllegalStateException("Not initialized or Closed");
                }
            }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected internal AbstractRequester(StorableTypes storables)
    {
        // The null check comes before the serializer is built, so a bad argument fails with
        // IllegalArgumentException.
        if ((System.Object) storables == null) {
            throw new IllegalArgumentException("null storables");
        }
        serializer = new RequestResponseSerializer(storables);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    [ThrowsAttribute(new string[] {
        "common.util.rif.RequesterInitializationException"
    })]
    public void  init()
    {
        
            lock(initCloseLock){
                
                lock(this){
                    if (initialized)
                    {
                        throw new IllegalStateException("Already initialized");
                    }
                    if (closed)
                    {
                        throw new IllegalStateException("Closed");
                    }
                }
                // The hook runs outside the instance lock, so isActive and request calls don't
                // block meanwhile and still see the requester as inactive; a concurrent close
                // waits on initCloseLock.
                try {
                    doInitialize();
                }
                catch (java.io.IOException ex) {
                    throw new RequesterInitializationException(ex);
                }
                lock(this)
                              {
                    initialized = true;
                }
            }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public bool  isActive()
    {
            
                return initialized;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void  close()
    {
            lock(initCloseLock){
                
                lock(this)
                                  {
                    // A repeated close returns here without calling doClose a second time.
                    if (closed == true)
                    {
                        return ;
                    }
                    initialized = false;
                    closed = true;
                }
                // Also reached when init was never called or failed, so doClose must cope with an
                // uninitialized state.
                doClose();
            }
    }
    [ThrowsAttribute(new string[] {
        "java.io.IOException"
    })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Versions  requestVersionInfo()
    {
            
                ensureActive();
                return doRequestVersions();
    }
    [ThrowsAttribute(new string[] {
        "java.io.IOException"
    })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void  makeRequest(Request request, ResponseHandler handler)
    {
            
                ensureActive();
                doMakeRequest(request, handler);
    }
    // Returns the same serializer that every helper below uses.
    protected internal virtual RequestResponseSerializer getSerializer()
    {
            
                return serializer;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected internal byte[] serializeRequest(Request request)
    {
            
                return serializer.serializeRequest(request);
    }
    [ThrowsAttribute(new string[] {
        "common.util.rif.DeserializationException"
    })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected internal Request deserializeRequest(byte[] serialized_request)
    {
            
                return serializer.deserializeRequest(serialized_request);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected internal byte[] serializeResponse(Response response)
    {
            
                return serializer.serializeResponse(response);
    }
    [ThrowsAttribute(new string[] {
        "common.util.rif.DeserializationException"
    })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected internal Response deserializeResponse(byte[] serialized_response)
    {
            
                return serializer.deserializeResponse(serialized_response);
    }
}
}
