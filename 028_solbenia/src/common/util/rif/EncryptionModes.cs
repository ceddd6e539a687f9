/*
 * Packs two separate flags, encrypt the request and encrypt the response, into one int bit mask
 * and reads them back. mode builds the mask from two booleans, validate rejects any bit outside
 * the two flags, and encryptedRequest and encryptedResponse each test one flag.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace common.util.rif
{
    public class EncryptionModes : java.lang.Object
    {
        public const System.String CLSID = "$Id: EncryptionModes.java,v 1.1 2008-05-15 09:34:39 jdoe Exp $";

        public const int NO_ENCRYPTION = 0;
        public const int ENCRYPT_REQUEST = 1;
        public const int ENCRYPT_RESPONSE = 2;
        /// <summary>
        /// Equals 3, the union of both flag bits, so it is also the mask of every legal bit.
        /// </summary>
        public const int ENCRYPT_ALL = ENCRYPT_REQUEST | ENCRYPT_RESPONSE;
        
        [LineNumberTable(14)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EncryptionModes()
        {
        }
        
        /// <summary>
        /// For example, mode(true, false) gives 1, mode(false, true) gives 2 and mode(true, true)
        /// gives 3.
        /// </summary>
        [LineNumberTable(new byte[]{134, 100, 70, 134, 166, 100, 100, 134, 166, 102}), MethodImpl(MethodImplOptions.NoInlining)]
        public static int mode(bool encryptRequest, bool encryptResponse)
        {
            int mask = encryptRequest?EncryptionModes.ENCRYPT_REQUEST:EncryptionModes.NO_ENCRYPTION;
            int modifier = encryptResponse?EncryptionModes.ENCRYPT_RESPONSE:EncryptionModes.NO_ENCRYPTION;
            int mode = EncryptionModes.NO_ENCRYPTION;
            if (mask != 0)
                mode |= EncryptionModes.ENCRYPT_REQUEST;
            if (modifier != 0)
                mode |= EncryptionModes.ENCRYPT_RESPONSE;
            return mode;
        }
        
        /// <summary>
        /// Clears the two legal bits and requires nothing to be left: 3 passes, while 4 or any
        /// negative value fails because it keeps a bit outside the mask.
        /// </summary>
        public static bool validate(int mode)
        {
            return (mode & ~EncryptionModes.ENCRYPT_ALL) == EncryptionModes.NO_ENCRYPTION;
        }
        
        public static bool encryptedRequest(int mode)
        {
            return (mode & EncryptionModes.ENCRYPT_REQUEST) > EncryptionModes.NO_ENCRYPTION;
        }
        
        public static bool encryptedResponse(int mode)
        {
            return (mode & EncryptionModes.ENCRYPT_RESPONSE) > EncryptionModes.NO_ENCRYPTION;
        }
    }
}
