using QuickFix;

namespace JalvaDor.OMS.TT.DS
{
    // The missing part of DS_QFApp: the Application callbacks its declaration needs, received messages
    // cracked as QFApplication does.
    public partial class DS_QFApp
    {
        public void onCreate(SessionID sessionID) { }

        public void onLogon(SessionID sessionID) { }

        public void onLogout(SessionID sessionID) { }

        public void toAdmin(Message message, SessionID sessionID) { }

        public void toApp(Message message, SessionID sessionID) { }

        public void fromAdmin(Message message, SessionID sessionID)
        {
            crack(message, sessionID);
        }

        public void fromApp(Message message, SessionID sessionID)
        {
            crack(message, sessionID);
        }
    }
}
