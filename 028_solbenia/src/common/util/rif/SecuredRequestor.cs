/*
 * Extends the requester base with default choices on whether to encrypt requests and responses,
 * fixed at construction, while subclasses supply the crypto module.
 */
using IKVM.Attributes;
using common.util.rif.crypto;
using common.util.storable;
using java.lang;
namespace common.util.rif {
[Implements(new string[] {
    "common.util.rif.Secured"
})]
public abstract class SecuredRequestor:AbstractRequester, Secured {
    public const string CLSID = "$Id: SecuredRequestor.java,v 1.1 2008-05-15 09:34:39 devuser Exp $";
    private readonly bool encrypt_requests;
    private readonly bool encrypt_responses;
    public abstract CryptoModule getCryptoModule();
    // The storables go to the base constructor, which rejects null; the two flags only set the
    // defaults that the accessors below report.
    protected internal SecuredRequestor(StorableTypes storables, bool encrypt_requests, bool encrypt_responses):base(storables)
    {
            
                this.encrypt_requests = encrypt_requests;
                this.encrypt_responses = encrypt_responses;
    }
    public bool doEncryptRequestsByDefault()
    {
            
                return encrypt_requests;
    }
    public bool doEncryptResponsesByDefault()
    {
            
                return encrypt_responses;
    }
}
}
