/*
 * Keeps a list of message update listeners and passes each news message on to them. Listeners are
 * added and removed through the public methods. The internal distribute methods hand every message
 * to each listener registered at that moment. Delivery copies the list under the list's own lock
 * and calls listeners outside it, so changes made during a callback do not affect the current
 * round.
 */
using System;

namespace solbenia.api.impl
{
    //
    // Summary:
    //     Implements the MessageEventsProvider interface for the Basic API package.
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Super), global::IKVM.Attributes.Implements(new string[] { "solbenia.api.MessageEventsProvider" })]
    public sealed class BasicMessageEventsProvider : global::java.lang.Object, MessageEventsProvider
    {
        // Holds listeners in registration order. It is never reassigned, so it also serves as the
        // lock object for taking snapshots.
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private global::java.util.Vector messageListeners;

        //
        // Summary:
        //     Create the events provider.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 159, 136 })]
        internal BasicMessageEventsProvider()
        {
            messageListeners = new global::java.util.Vector();
        }

        //
        // Summary:
        //     Adds a message update listener.
        //
        // Parameters:
        //   l:
        //     [in] the message update listener.
        //
        // Exceptions:
        //   T:java.lang.NullPointerException:
        //     If l is null.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 164, 102, 144, 108 })]
        public void addMessageUpdateListener(MessageUpdateListener l)
        {
            if (l == null)
            {
                throw new global::java.lang.NullPointerException("null listener");
            }
            // Duplicates are allowed: a listener added twice is stored twice and receives every
            // message twice.
            messageListeners.addElement((object)l);
        }

        //
        // Summary:
        //     Removes a message update listener.
        //
        // Parameters:
        //   l:
        //     [in] the message update listener.
        //
        // Returns:
        //     true if the listener was successfully removed.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.LineNumberTable(29)]
        public bool removeMessageUpdateListener(MessageUpdateListener l)
        {
            // A null listener returns false without touching the list. removeElement drops only
            // the first matching entry, so one call undoes one add.
            if ((l == null) || !messageListeners.removeElement((object)l))
            {
                return false;
            }
            return true;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 179, 109, 113, 108, 127, 7, 112, 42, 168 })]
        internal void distributeNewsMessage(Message message)
        {
            global::java.util.Vector vector;
            // Holding the vector's monitor keeps the size read and the copy consistent with
            // concurrent adds and removes, which lock the same vector.
            global::System.Threading.Monitor.Enter(vector = messageListeners);
            bool flag = false;
            MessageUpdateListener[] array;
            try
            {
                array = new MessageUpdateListener[messageListeners.size()];
                messageListeners.copyInto((object[])array);
                global::System.Threading.Monitor.Exit(vector);
                // The flag lets the finally block release the monitor only when the copy failed,
                // so the monitor is released exactly once on either path.
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    global::System.Threading.Monitor.Exit(vector);
                }
            }
            // If a listener throws, later listeners in the snapshot do not receive this message.
            for (int i = 0; i < array.Length; i++)
            {
                array[i].onNewsUpdate(message);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.LineNumberTable(new byte[] { 0, 106, 41, 166 })]
        internal void distributeNewsMessages(Message[] messages)
        {
            // Messages are sent in array order, and an empty array notifies nobody. An exception
            // stops the remaining messages.
            for (int i = 0; i < messages.Length; i++)
            {
                distributeNewsMessage(messages[i]);
            }
        }
    }
}
