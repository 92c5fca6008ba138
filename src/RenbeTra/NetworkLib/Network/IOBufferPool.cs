/*
 * Routes every Alloc and Free to a single IOSlot, so all buffers come from and return to one
 * shared stack; counters are advanced with Interlocked on each call.
 */
using System.Threading; 

namespace RenbeTra.NetworkLib.Network
{
    internal static class IOBufferPool
    {
        /// <summary>
        /// With one slot, index 0 below is always the only slot.
        /// </summary>
        private const int SLOT_SIZE = 1;     
        private static int m_indexAlloc;
        private static int m_indexFree;

        private static IOSlot[] m_slots;

        static IOBufferPool() 
        {
            m_indexAlloc = 0;
            m_indexFree = -1;           
            m_slots = new IOSlot[SLOT_SIZE];
            
            /// 스롯(Stack)들을 생성한다.
            for (int ix = 0; ix < SLOT_SIZE; ix++)
            {
                m_slots[ix] = new IOSlot();    
            }
        }

        internal static IOBuffer Alloc()
        {
            IOSlot[] slots = m_slots;
            Interlocked.Increment(ref m_indexAlloc);
            IOSlot slot =  slots[0];

            return slot.GetIOBuffer();            
        }

        internal static void Free(IOBuffer buf)
        {
            if (buf == null)
            {
                return;
            }

            IOSlot[] slots = m_slots;
            Interlocked.Increment(ref m_indexFree);            
            IOSlot slot = slots[0];
            slot.GoBackIOBuffer(buf);
        }
        
        // 모든 IOBuffer를 폐기합니다.
        internal static void FreeAll()
        {
            for (int ix = 0; ix < SLOT_SIZE; ix++)
            {
                // Clearing drops only the buffers resting in the stack; buffers still in use
                // return to it when their last reference is released.
                m_slots[ix].ClearSlot();
            }
        }

    }

}
