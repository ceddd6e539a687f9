/*
 * Holds a pair of protocol version numbers, the newest and the oldest still supported. Both are
 * set once in the constructor and then exposed through getters and toString.
 */
using System;
using cons=IKVM.Attributes.ConstantAttribute;
using modifier=IKVM.Attributes.Modifiers;
using signature=IKVM.Attributes.SignatureAttribute;

namespace common.util.rif {
public class Versions : java.lang.Object {
    private int latest_version;
    private int minimal_supported_version;
    public const string CLSID = "$Id: Versions.java,v 1.1 2008-05-15 09:34:39 jdoe Exp $";

    /// <summary>
    /// Nothing checks that minimal_supported_version is no greater than latest_version; both are
    /// stored as given.
    /// </summary>
    public Versions(int latest_version, int minimal_supported_version) {
        this.latest_version = latest_version;
        this.minimal_supported_version = minimal_supported_version;
    }

    public virtual int getLatestVersion() {
        return latest_version;
    }

    public virtual int getMinimalSupportedVersion() {
        return minimal_supported_version;
    }

    /// <summary>
    /// For example, latest 3 and minimal 1 give "Versions [latest_version = 3,
    /// minimal_supported_version = 1]".
    /// </summary>
    public override string toString() {
        java.lang.StringBuffer result = new java.lang.StringBuffer();

        result.append("Versions [latest_version = ").append(latest_version);
        result.append(", minimal_supported_version = ").append(minimal_supported_version);
        result.append("]");

        return result.toString();
    }
}
}
