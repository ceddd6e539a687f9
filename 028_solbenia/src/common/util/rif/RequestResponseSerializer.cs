/*
 * Converts requests and responses to and from byte arrays in the storable stream format, always
 * using the one type registry given to the constructor. Each message is an int (the method id or
 * the response type) followed by one object written with writeObject. Deserialization reads them
 * back in that same order. Write failures become InternalError. Read failures become
 * DeserializationException, as do request args that are not an object array.
 */
using System;
using cons=IKVM.Attributes.ConstantAttribute;
using modifier=IKVM.Attributes.Modifiers;
using signature=IKVM.Attributes.SignatureAttribute;

namespace common.util.rif {
public class RequestResponseSerializer : java.lang.Object {
    private common.util.storable.StorableTypes storables;
    public const string CLSID = "$Id: RequestResponseSerializer.java,v 1.1 2008-05-15 09:34:39 jdoe Exp $";

    public RequestResponseSerializer(common.util.storable.StorableTypes storables) {
        // The registry is passed to every stream created below, so a null one is rejected here.
        if (storables == null) {
            throw new java.lang.IllegalArgumentException("null storables");
        }
        this.storables = storables;
    }

    public byte[] serializeRequest(Request request) {
        try {
            java.io.ByteArrayOutputStream ba = new java.io.ByteArrayOutputStream();
            common.util.storable.StorableOutputStream sba = new common.util.storable.StorableOutputStream(ba, storables);
            sba.writeInt(request.getMethodId());
            // The order matters: deserializeRequest reads the int first and then the args object.
            sba.writeObject(request.getArgs());
            return ba.toByteArray();
        } catch (java.io.IOException e) {
            e.printStackTrace();
            // An I/O failure while writing is raised as an internal error rather than a checked
            // exception.
            throw new java.lang.InternalError("request serialization failed: " + e.getMessage());
        }
    }

    public Request deserializeRequest(byte[] serializedRequest) {
        try {
            common.util.storable.StorableInputStream sba = new common.util.storable.StorableInputStream(new java.io.ByteArrayInputStream(serializedRequest), storables);
            int methodId = sba.readInt();
            object argsObject = sba.readObject();
            // A null or non-array payload is rejected, and the message carries the method id
            // already read, the payload's class and the raw bytes.
            if (!(argsObject is object[])) {
                throw new DeserializationException("Args to method #" + methodId + ": instead of Object[] got " + (argsObject != null ? ikvm.runtime.Util.getClassFromObject(argsObject).toString() : "null") + '\n' + "request dump: " + com.talviren.util.Arrays.toString(serializedRequest) + '\n');
            }

            object[] args = (object[])((object[]) argsObject);
            Request result = new Request(methodId, args);
            return result;
        } catch (java.io.IOException e) {
            e.printStackTrace();
            // Only the I/O error's message is kept in the new exception; its stack trace is
            // printed just above.
            throw new DeserializationException(e.getMessage());
        }
    }

    public byte[] serializeResponse(Response response) {
        try {
            java.io.ByteArrayOutputStream ba = new java.io.ByteArrayOutputStream();
            common.util.storable.StorableOutputStream sba = new common.util.storable.StorableOutputStream(ba, storables);
            // The layout matches a request: the int response type, then the data object, which
            // deserializeResponse reads back in that order.
            sba.writeInt(response.getResponseType());
            sba.writeObject(response.getResponseData());
            return ba.toByteArray();
        } catch (java.io.IOException e) {
            e.printStackTrace();
            throw new java.lang.InternalError("response serialization failed: " + e.getMessage());
        }
    }

    public Response deserializeResponse(byte[] serializedResponse) {
        try {
            common.util.storable.StorableInputStream sba = new common.util.storable.StorableInputStream(new java.io.ByteArrayInputStream(serializedResponse), storables);
            int responseType = sba.readInt();
            object responseData = sba.readObject();
            // Unlike request args, the response data is not type-checked and may be null.
            Response result = new Response(responseType, responseData);
            return result;
        } catch (java.io.IOException e) {
            e.printStackTrace();
            throw new DeserializationException(e.getMessage());
        }
    }
}
}
