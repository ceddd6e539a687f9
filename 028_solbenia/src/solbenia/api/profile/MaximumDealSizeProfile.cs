/*
 * Profile view that reads per-instrument maximum deal sizes by looking up a long stored under a
 * key made of this profile type's code and the instrument id.
 */
using System;
using cons=IKVM.Attributes.ConstantAttribute;
using modifier=IKVM.Attributes.Modifiers;
using signature=IKVM.Attributes.SignatureAttribute;

namespace solbenia.api.profile {
public class MaximumDealSizeProfile : solbenia.api.profile.Profile {
    public MaximumDealSizeProfile(Profile profile) : base(profile) {
    }

    public virtual long getMaximumDealSize(int instrumentId) {
        return getLong(new PropertyKey(solbenia.api.profile.Profile.Type.MAXIMUM_DEAL_SIZE_PROFILE.code(), instrumentId));
    }

    public override string toString() {
        // Prefixes the inherited text with the runtime class name.
        return new java.lang.StringBuffer().append(getClass().getName()).append(":  ").append(base.toString()).toString();
    }
}
}
