/*
 * Checked exception raised when serialized request or response bytes cannot be turned back into
 * objects, with an optional message.
 */
using System;
using cons=IKVM.Attributes.ConstantAttribute;
using modifier=IKVM.Attributes.Modifiers;
using signature=IKVM.Attributes.SignatureAttribute;

namespace common.util.rif {
[Serializable()]
public class DeserializationException : java.lang.Exception {
    public const string CLSID = "$Id: DeserializationException.java,v 1.1 2008-05-15 09:34:39 jdoe Exp $";

    public DeserializationException() {
    }
    public DeserializationException(string message) : base(message) {
    }
}
}
