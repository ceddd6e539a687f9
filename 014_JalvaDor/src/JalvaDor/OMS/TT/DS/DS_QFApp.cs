/*
 * Logon and Logout handlers for the QuickFIX 4.2 message cracker that only pass the message and
 * session on to the base implementation.
 */
using QuickFix;
using QuickFix42;

namespace JalvaDor.OMS.TT.DS
{
    public partial class DS_QFApp : MessageCracker, Application
    {  
        public override void onMessage(Logon message, SessionID session)
        {
            base.onMessage(message, session);
        }

        public override void onMessage(Logout message, SessionID session)
        {
            base.onMessage(message, session);
        }
    }
}
