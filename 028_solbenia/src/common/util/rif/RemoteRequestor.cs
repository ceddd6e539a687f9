/*
 * Holds a client address, a server address and a server port, which are set once in the
 * constructor and only read through getters afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace common.util.rif
{
    public class RemoteRequestor : java.lang.Object
    {
        private System.String clientIP;
        private System.String serverIP;
        private int serverPort;
        /// <summary>
        /// Values are stored as given, with no checks for null or port range.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 158, 104, 103, 103, 103 }), MethodImpl(MethodImplOptions.NoInlining)]
        public RemoteRequestor(System.String clientIP, System.String serverIP, int serverPort)
        {
            this.clientIP = clientIP;
            this.serverIP = serverIP;
            this.serverPort = serverPort;
        }
        
        public virtual System.String getClientIP()
        {
            return this.clientIP;
        }
        
        public virtual System.String getServerIP()
        {
            return this.serverIP;
        }
        
        public virtual int getServerPort()
        {
            return this.serverPort;
        }
    }
}
