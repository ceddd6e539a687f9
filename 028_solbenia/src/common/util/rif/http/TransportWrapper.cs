/*
 * Guards an underlying HttpTransport with closed and connected flags and forwards each call to it,
 * recording failures in a shared errors flag. The request and response streams are fetched from
 * the delegate at most once and cached, so later callers get the same objects and close() knows
 * which streams to shut. close() is the final call: it closes the cached streams, marks the
 * wrapper closed, and closes the delegate only when an error was recorded or the delegate reports
 * it cannot be reused.
 */
using IKVM.Attributes;
using java.io;
using java.lang;
using org.apache.log4j;

namespace common.util.rif.http
{
    internal sealed class TransportWrapper : HttpTransport
    {
        private static readonly Category log =
            Category.getInstance(ikvm.runtime.Util.getClassFromTypeHandle(typeof(TransportWrapper).TypeHandle));

        /// <summary>
        /// Set once by close(); after that every guarded method throws IllegalStateException,
        /// including a second close().
        /// </summary>
        private bool closed;

        /// <summary>
        /// Set only after impl.connect() returns normally and never cleared, so a wrapper connects
        /// at most once; a failed connect leaves it false.
        /// </summary>
        private bool connected;

        /// <summary>
        /// Once true it stays true and makes close() close the delegate.
        /// </summary>
        private bool errors;

        /// <summary>
        /// Null until getOutputStream() first succeeds.
        /// </summary>
        private OutputStream cachedOutput;

        private InputStream cachedInput;

        private readonly HttpTransport impl;

        /// <summary>
        /// The delegate is stored without a null check, and all flags and caches start cleared.
        /// </summary>
        public TransportWrapper(HttpTransport impl)
        {
            this.errors = false;
            this.closed = false;
            this.connected = false;
            this.cachedOutput = null;
            this.cachedInput = null;
            this.impl = impl;
        }

        private void ensureNotClosed()
        {
            if (this.closed)
            {
                throw new IllegalStateException("transport is closed");
            }
        }

        private void ensureNotConnected()
        {
            if (this.connected)
            {
                throw new IllegalStateException("transport is already connected");
            }
        }

        /// <summary>
        /// Not guarded by ensureNotClosed, so it still answers after close().
        /// </summary>
        public bool isReusable()
        {
            return this.impl.isReusable();
        }

        /// <summary>
        /// Only a RuntimeException marks errors here, and it is rethrown unchanged.
        /// </summary>
        public void setRequestProperty(string name, string value)
        {
            this.ensureNotClosed();
            try
            {
                this.impl.setRequestProperty(name, value);
            }
            catch (RuntimeException)
            {
                this.errors = true;
                throw;
            }
        }

        [Throws(new string[] { "java.io.IOException" })]
        public void enableOutput()
        {
            this.ensureNotClosed();
            try
            {
                this.impl.enableOutput();
            }
            catch (IOException)
            {
                this.errors = true;
                throw;
            }
            catch (RuntimeException)
            {
                this.errors = true;
                throw;
            }
        }

        /// <summary>
        /// ensureNotClosed runs before ensureNotConnected, so a closed wrapper reports being closed
        /// even if it had connected.
        /// </summary>
        [Throws(new string[] { "java.io.IOException" })]
        public void connect()
        {
            this.ensureNotClosed();
            this.ensureNotConnected();
            try
            {
                this.impl.connect();
                this.connected = true;
            }
            catch (IOException)
            {
                this.errors = true;
                throw;
            }
            catch (RuntimeException)
            {
                this.errors = true;
                throw;
            }
        }

        /// <summary>
        /// Each stream is closed in its own try, so a failure on the input stream does not stop the
        /// output stream from being closed; these failures are logged and recorded as errors rather
        /// than thrown.
        /// </summary>
        public void close()
        {
            this.ensureNotClosed();
            try
            {
                if (this.cachedInput != null)
                    this.cachedInput.close();
            }
            catch (Exception ex)
            {
                TransportWrapper.log.warn("error closing input stream", ex);
                this.errors = true;
            }
            try
            {
                if (this.cachedOutput != null)
                    this.cachedOutput.close();
            }
            catch (Exception ex)
            {
                TransportWrapper.log.warn("error closing output stream", ex);
                this.errors = true;
            }
            // The flag is set before the delegate is closed, so if impl.close() throws, the
            // wrapper still refuses further use.
            this.closed = true;
            // For example, with no recorded errors and a reusable delegate, the delegate stays
            // open; any error, even one from closing a stream just above, closes it.
            if (this.errors || !this.impl.isReusable())
            {
                TransportWrapper.log.warn("will disconnect because of external errors");
                this.impl.close();
            }
        }

        /// <summary>
        /// As in every getter here, an IOException or RuntimeException sets errors before it is
        /// rethrown.
        /// </summary>
        [Throws(new string[] { "java.io.IOException" })]
        public int getResponseCode()
        {
            this.ensureNotClosed();
            try
            {
                return this.impl.getResponseCode();
            }
            catch (IOException)
            {
                this.errors = true;
                throw;
            }
            catch (RuntimeException)
            {
                this.errors = true;
                throw;
            }
        }

        /// <summary>
        /// If the fetch fails, cachedOutput stays null and the next call asks the delegate again,
        /// but errors remains set.
        /// </summary>
        [Throws(new string[] { "java.io.IOException" })]
        public OutputStream getOutputStream()
        {
            this.ensureNotClosed();
            try
            {
                if (this.cachedOutput == null)
                    this.cachedOutput = this.impl.getOutputStream();
                return this.cachedOutput;
            }
            catch (IOException)
            {
                this.errors = true;
                throw;
            }
            catch (RuntimeException)
            {
                this.errors = true;
                throw;
            }
        }

        /// <summary>
        /// This uses the same caching as getOutputStream, and close() later closes the returned
        /// stream for every caller that holds it.
        /// </summary>
        [Throws(new string[] { "java.io.IOException" })]
        public InputStream getInputStream()
        {
            this.ensureNotClosed();
            try
            {
                if (this.cachedInput == null)
                    this.cachedInput = this.impl.getInputStream();
                return this.cachedInput;
            }
            catch (IOException)
            {
                this.errors = true;
                throw;
            }
            catch (RuntimeException)
            {
                this.errors = true;
                throw;
            }
        }

        [Throws(new string[] { "java.io.IOException" })]
        public int getContentLength()
        {
            this.ensureNotClosed();
            try
            {
                return this.impl.getContentLength();
            }
            catch (IOException)
            {
                this.errors = true;
                throw;
            }
            catch (RuntimeException)
            {
                this.errors = true;
                throw;
            }
        }

        [Throws(new string[] { "java.io.IOException" })]
        public string getResponseMessage()
        {
            this.ensureNotClosed();
            try
            {
                return this.impl.getResponseMessage();
            }
            catch (IOException)
            {
                this.errors = true;
                throw;
            }
            catch (RuntimeException)
            {
                this.errors = true;
                throw;
            }
        }
    }
}
