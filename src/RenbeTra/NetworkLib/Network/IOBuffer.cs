/*
 * Holds up to 8000 bytes in a fixed array with a write end (Size) and a separate read cursor
 * (Offset), so bytes are appended at Size and consumed from Offset onward. Multi-byte integers are
 * written and read least significant byte first. The bool-returning Append and Change calls refuse
 * work that does not fit, while the Encode and Decode calls throw OverflowException instead.
 * Instances are shared through a reference count: every Alloc hands out a buffer whose count is
 * one, and AddRef adds a holder. The ReleaseRef that brings the count to exactly zero resets the
 * buffer and pushes it back into IOBufferPool for reuse.
 */
using System;
using System.Threading;

namespace RenbeTra.NetworkLib.Network
{
    internal class IOBuffer : ICloneable
    {
        /// <summary>
        /// Capacity of every buffer; nothing grows the array, so writes past it are truncated,
        /// refused or rejected depending on the method used.
        /// </summary>
        private const int MAX_BUFFER_SIZE = 8000;

        private byte[] m_buffer;
        /// <summary>
        /// Count of valid bytes, which is also the index where the next write lands; the write
        /// methods keep it within 0..8000, but the Size setter does not check.
        /// </summary>
        private int m_size;
        /// <summary>
        /// Read cursor used by the Decode calls; decoding succeeds only while it plus the requested
        /// width stays at or below m_size.
        /// </summary>
        private int m_offset;
        /// <summary>
        /// Starts at one for the creator and is changed only through Interlocked, so holders on
        /// different threads can add and drop references.
        /// </summary>
        private int m_cntReference; 

        internal IOBuffer()
        {
            m_buffer = new byte[MAX_BUFFER_SIZE];
            m_size = 0;
            m_offset = 0;
            m_cntReference = 1; 
        }
        
        /// <summary>
        /// The getter returns the whole 8000-byte array, not a copy trimmed to Size, so callers
        /// must pair it with Size. The setter replaces the contents by resetting and then copying,
        /// and silently drops anything past 8000 bytes.
        /// </summary>
        public byte[] Buffer { 
            get {
                return m_buffer;
            }
            set
            {
                Reset();
                CopyIntoBuffer(value, value.Length);
            }
        }

        /// <summary>
        /// Set directly by code that fills Buffer from outside, such as the socket read callback,
        /// with no range check.
        /// </summary>
        public int Size {
            get {
                return m_size;
            }
            set {
                m_size = value;
            }
        }

        public int Offset {
            get {
                return m_offset;
            }
            set {
                m_offset = value;
            }
        }

        /// <summary>
        /// The copy comes from the pool and receives the bytes from 0 to Size. The read position is
        /// not carried over, and the clone's Offset is zero because both new and recycled buffers
        /// start reset.
        /// </summary>
        public object Clone()
        {
            IOBuffer newObj = Alloc();
            newObj.Append(this);

            return newObj;
        }

        /// <summary>
        /// Appends at m_size and clips the count to the room left instead of failing; with m_size
        /// 7990 and size 20, only 10 bytes are copied and m_size becomes 8000.
        /// </summary>
        private void CopyIntoBuffer(byte[] src, int size) {
            int tmpSize = size;
            if(tmpSize + m_size > MAX_BUFFER_SIZE)
            {
                tmpSize = MAX_BUFFER_SIZE - m_size;
            }

            Array.Copy(src, 0, m_buffer, m_size, tmpSize);
            m_size += tmpSize;
        }

        /// <summary>
        /// Only the markers move back; the old bytes stay in the array until later writes overwrite
        /// them.
        /// </summary>
        public void Reset()
        {
            m_size = 0;
            m_offset = 0;
        }

    	/// <summary> Change the value at the indexed position
	    ///    to the specified byte value.</summary>
        public bool Change(int index, byte value)
        {
            // Overwrites a byte already written; indices at or beyond m_size are refused, so
            // Change never extends the buffer.
            if(index < 0 || index >= m_size)
            {
                /// 인덱스 벗어 났다.
                return false;
            }

            m_buffer[index] = value;
            return true;
        }

	    /// <summary> Change the value at the indexed position
	    ///    to the specified short value.</summary>
        public bool Change(int index, UInt16 value)
        {
            // Both bytes must lie inside the written range (index + 2 <= m_size). The low byte
            // goes first, so 0x1234 at index 4 sets [4]=0x34 and [5]=0x12.
            if(index < 0 || (index + 1) >= m_size)
            {
                /// 인덱스 벗어 났다.
                return false;
            }

            m_buffer[index + 0] = (byte)((value) & 0xff);
            m_buffer[index + 1] = (byte)((value>>8) & 0xff);
            return true;

        }

	    /// <summary> Change the value at the indexed position
	    ///    to the specified int value.</summary>
        public bool Change(int index, UInt32 value)
        {
            // Same rule for four bytes: index + 4 <= m_size, otherwise nothing is written and
            // false is returned.
            if (index < 0 || (index + 3) >= m_size)
            {
                /// 인덱스 벗어 났다.
                return false;
            }

            m_buffer[index + 0] = (byte)((value >> 0) & 0xff);
            m_buffer[index + 1] = (byte)((value >> 8) & 0xff);
            m_buffer[index + 2] = (byte)((value >> 16) & 0xff);
            m_buffer[index + 3] = (byte)((value >> 24) & 0xff);
            return true;

        }

	    /// <summary> Change the value at the indexed position
	    ///    to the specified long value.</summary>
        public bool Change(int index, UInt64 value)
        {
            // All eight bytes must fit inside the written range; they are stored from lowest to
            // highest as in the other overloads.
            if (index < 0 || (index + 7) >= m_size)
            {
                /// 인덱스 벗어 났다.
                return false;
            }

            m_buffer[index + 0] = (byte)((value >> 0) & 0xff);
            m_buffer[index + 1] = (byte)((value >> 8) & 0xff);
            m_buffer[index + 2] = (byte)((value >> 16) & 0xff);
            m_buffer[index + 3] = (byte)((value >> 24) & 0xff);
            m_buffer[index + 4] = (byte)((value >> 32) & 0xff);
            m_buffer[index + 5] = (byte)((value >> 40) & 0xff);
            m_buffer[index + 6] = (byte)((value >> 48) & 0xff);
            m_buffer[index + 7] = (byte)((value >> 56) & 0xff);

            return true;
        }

        #region Append ******************************************************** 
	    /// <summary> Append the specified char value to the
	    ///    content buffer.</summary>
        public bool Append(byte value)
        {
            // The room check runs before any write, so a refused Append leaves the buffer
            // unchanged.
            if((m_size + 1) > MAX_BUFFER_SIZE)
            {
                /// 인덱스 벗어 났다.
                return false;
            }

            m_buffer[m_size++] = (byte)(value);
            return true;
        }

	    /// <summary> Append the specified short value to the
	    ///    content buffer.</summary>
        public bool Append(UInt16 value)
        {
            // Writes the low byte then the high byte; 0xABCD appends 0xCD, 0xAB and raises m_size
            // by two.
            if ((m_size + 2) > MAX_BUFFER_SIZE)
            {
                /// 인덱스 벗어 났다.
                return false;
            }

            m_buffer[m_size++] = (byte)((value) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 8) & 0xff);
            return true;
        }

	    /// <summary> Append the specified int value to the
	    ///    content buffer.</summary>
        public bool Append(UInt32 value)
        {
            if ((m_size + 4) > MAX_BUFFER_SIZE)
            {
                /// 인덱스 벗어 났다.
                return false;
            }

            m_buffer[m_size++] = (byte)((value >> 0) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 8) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 16) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 24) & 0xff);

            return true;
        }

	    /// <summary> Append the specified long value to the
	    ///    content buffer.</summary>
        public bool Append(UInt64 value)
        {
            if ((m_size + 8) > MAX_BUFFER_SIZE)
            {
                /// 인덱스 벗어 났다.
                return false;
            }

            m_buffer[m_size++] = (byte)((value >> 0) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 8) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 16) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 24) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 32) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 40) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 48) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 56) & 0xff);

            return true;
        }

        public void Append(IOBuffer buf)
        {
            // Copies the source's bytes from index 0 up to its Size, ignoring its Offset, and
            // silently truncates if the two together exceed 8000.
            CopyIntoBuffer(buf.Buffer, buf.Size);
        }

        /// <summary> Append the bytes within the specified byte array
        ///    to the content buffer.</summary>

        public void Append(byte[] bytes)
        {
            // Truncates silently like the other CopyIntoBuffer callers; EncodeBuffer is the
            // variant that reports an overflow.
            CopyIntoBuffer(bytes, bytes.Length);
        }
        #endregion

        #region Encode ******************************************************** 
    	/// <summary> Encode the specified byte value into this encoding
	    ///    buffer at the next available position.</summary>
        public void Encode1(byte value)
        {
            
            // Encode methods store values like Append but throw OverflowException when the value
            // would not fit, and nothing is written in that case.
            if((m_size + 1) > MAX_BUFFER_SIZE)
            {
                throw new System.OverflowException("buffer overflow in Encode1()");
            }
            m_buffer[m_size++] = (byte)(value);
        }

	    /// <summary> Encode the specified short value into this encoding
	    ///    buffer at the next available position.</summary>
        public void Encode2(UInt16 value)
        {
            if((m_size + 2) > MAX_BUFFER_SIZE)
            {
                throw new System.OverflowException("buffer overflow in Encode2()");
            }

            // Writes by index and raises m_size only after all bytes are placed.
            m_buffer[m_size + 0] = (byte)((value >> 0) & 0xff);
            m_buffer[m_size + 1] = (byte)((value >> 8) & 0xff);
            m_size += 2;
        }

	    /// <summary> Encode the specified int value into this encoding
	    ///    buffer at the next available position.</summary>
        public void Encode4(UInt32 value)
        {
            if ((m_size + 4) > MAX_BUFFER_SIZE)
            {
                throw new System.OverflowException("buffer overflow in Encode4()");
            }

            m_buffer[m_size + 0] = (byte)((value >> 0) & 0xff);
            m_buffer[m_size + 1] = (byte)((value >> 8) & 0xff);
            m_buffer[m_size + 2] = (byte)((value >> 16) & 0xff);
            m_buffer[m_size + 3] = (byte)((value >> 24) & 0xff);
            m_size += 4;
        }

	    /// <summary> Encode the specified long value into this encoding
	    ///    buffer at the next available position.</summary>
        public void Encode8(UInt64 value)
        {            
            if((m_size + 8) > MAX_BUFFER_SIZE)
            {
                throw new System.OverflowException("buffer overflow in Encode8()");
            }

            m_buffer[m_size + 0] = (byte)((value >> 0) & 0xff);
            m_buffer[m_size + 1] = (byte)((value >> 8) & 0xff);
            m_buffer[m_size + 2] = (byte)((value >> 16) & 0xff);
            m_buffer[m_size + 3] = (byte)((value >> 24) & 0xff);
            m_buffer[m_size + 4] = (byte)((value >> 32) & 0xff);
            m_buffer[m_size + 5] = (byte)((value >> 40) & 0xff);
            m_buffer[m_size + 6] = (byte)((value >> 48) & 0xff);
            m_buffer[m_size + 7] = (byte)((value >> 56) & 0xff);

            m_size += 8;
        }

        public void EncodeBuffer(byte[] buffer) 
        {
            // The whole array must fit; there is no partial copy.
            if(m_size + buffer.Length > MAX_BUFFER_SIZE)
            {
                throw new System.OverflowException("buffer overflow in EncodeBuffer()");
            }

            Array.Copy(buffer, 0, m_buffer, m_size, buffer.Length); 
            m_size += buffer.Length;
        }

        public void EncodeBuffer(byte[] buffer, int size)
        {
            // The size must not exceed the source length and must fit in the remaining room; only
            // the first size bytes of buffer are copied.
            if (buffer.Length < size || m_size + size > MAX_BUFFER_SIZE)
            {
                throw new System.OverflowException("buffer overflow in EncodeBuffer()");
            }

            Array.Copy(buffer, 0, m_buffer, m_size, size); 
            m_size += size;
        }
        #endregion

        #region Decode ******************************************************** 
    	/// <summary> Decode a byte value from this buffer
	    ///    at the current read position.</summary>
        public byte Decode1()
        {
            // Reads at m_offset and needs every byte to lie below m_size, so unwritten or
            // already-consumed bytes are never returned.
            if(m_offset + 1 > m_size)
            {
                throw new System.OverflowException("buffer overflow in Decode1()");
            }

            byte temp = (byte)(m_buffer[m_offset]);
            m_offset ++;
            return temp;

        }

	    /// <summary> Decode a short value from this buffer
	    ///    at the current read position.</summary>
        public UInt16 Decode2()
        {
            if(m_offset + 2 > m_size)
            {
                throw new System.OverflowException("buffer overflow in Decode2()");
            }

            // Rebuilds the value low byte first, the inverse of Encode2; bytes 0x34, 0x12 give
            // 0x1234.
            UInt16 temp = (UInt16)((((uint)(m_buffer[m_offset + 0]) & 0xff) << 0) |
                               (((uint)(m_buffer[m_offset + 1]) & 0xff) << 8));
            
            m_offset += 2;
            
            return temp;
        }

	    /// <summary> Decode an int value from this buffer
	    ///    at the current read position.</summary>
        public UInt32 Decode4()
        {
            
            if(m_offset + 4 > m_size)
            {
                throw new System.OverflowException("buffer overflow in Decode4()");
            }

            // The lowest address is least significant; 0x78 0x56 0x34 0x12 decodes to 0x12345678.
            UInt32 temp = (UInt32)((UInt32)(m_buffer[m_offset + 0] & 0xff) << 0) |
                             (((UInt32)(m_buffer[m_offset + 1] & 0xff) << 8)) |
                             (((UInt32)(m_buffer[m_offset + 2] & 0xff) << 16)) |
                             (((UInt32)(m_buffer[m_offset + 3] & 0xff) << 24));
           
            m_offset += 4;
            
            return temp;

        }

	    /// <summary> Decode a long value from this buffer
	    ///    at the current read position.</summary>
        public UInt64 Decode8()
        {
            if(m_offset + 8 > m_size)
            {
                throw new System.OverflowException("buffer overflow in Decode8()");
            }

            UInt64 temp = ((UInt64)((UInt64)((UInt64)(m_buffer[m_offset + 0]) & 0xff) << 0) |
                           (((UInt64)((UInt64)(m_buffer[m_offset + 1]) & 0xff) << 8)) |
                           (((UInt64)((UInt64)(m_buffer[m_offset + 2]) & 0xff) << 16)) |
                           (((UInt64)((UInt64)(m_buffer[m_offset + 3]) & 0xff) << 24)) |
                           (((UInt64)((UInt64)(m_buffer[m_offset + 4]) & 0xff) << 32)) |
                           (((UInt64)((UInt64)(m_buffer[m_offset + 5]) & 0xff) << 40)) |
                           (((UInt64)((UInt64)(m_buffer[m_offset + 6]) & 0xff) << 48)) |
                           (((UInt64)((UInt64)(m_buffer[m_offset + 7]) & 0xff) << 56)));

            m_offset += 8;
            
            return temp;

        }

        public byte[] DecodeBuffer(int size)
        {
            // Negative sizes are rejected along with reads past m_size; size zero returns an empty
            // array and leaves Offset unchanged.
            if(size < 0 || m_offset + size > m_size)
            {
                throw new System.OverflowException("buffer overflow in DecodeBuffer(int)");
            }
            
            // The result is a fresh array, so it stays valid after this buffer is reset or
            // returned to the pool.
            byte[] tempBuffer = new byte[size];
            Array.Copy(m_buffer, m_offset, tempBuffer, 0, size); 
            m_offset += size;

            return tempBuffer;
        }
        #endregion

        #region Pool *****************************************************
        public int AddRef()
        {
            // Each holder that keeps the buffer beyond its current owner calls this once and later
            // calls ReleaseRef once.
            return Interlocked.Increment(ref m_cntReference); 
        }

        public int ReleaseRef()
        {
            int refCnt = Interlocked.Decrement(ref m_cntReference); 
            // Only the drop to exactly zero recycles the buffer. It is reset first so the next
            // Alloc receives Size and Offset at zero.
            if (refCnt == 0)
            {
                Reset();
                IOBufferPool.Free(this); 
            }

            return refCnt; 
        }

        public static IOBuffer Alloc()
        {
            // Every buffer returned here has a reference count of one, whether it was just created
            // or taken from the pool.
            return IOBufferPool.Alloc();
        }
        #endregion
    }
}
