/*
 * Keeps released IOBuffers on a stack guarded by a lock. A request pops one for reuse, or creates
 * a new buffer when the stack is empty.
 */
using System.Collections.Generic;

namespace RenbeTra.NetworkLib.Network
{
    internal class IOSlot
    {
        Stack<IOBuffer> m_stackIOBuffer = new Stack<IOBuffer> ();

        public IOSlot() { }

        internal IOBuffer GetIOBuffer()
        {
            IOBuffer buf = null; 
            lock(m_stackIOBuffer)
            {
                if(m_stackIOBuffer.Count > 0)
                {
                    buf = m_stackIOBuffer.Pop();
                    // A pooled buffer sits at count zero, so this raises it to one before it
                    // leaves the lock, matching the count of a newly built buffer.
                    buf.AddRef();
                }
            }

            //reset 후에 들어 있으므로 
            if(buf == null)
            {
                buf = new IOBuffer();
            }          
            return buf; 
        }

        internal void GoBackIOBuffer(IOBuffer ioBuffer)
        {
            if (ioBuffer == null)
            {
                return; 
            }

            lock (m_stackIOBuffer)
            {
                m_stackIOBuffer.Push(ioBuffer);
            }
        }

        internal void ClearSlot()
        {
            lock (m_stackIOBuffer)
            {
                m_stackIOBuffer.Clear();
            }
        }
    }
}
