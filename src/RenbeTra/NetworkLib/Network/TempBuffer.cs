/*
 * Offers a non-pooled byte buffer of at most 8000 bytes with a write end (Size) and a read cursor
 * (Offset). Set calls append values least significant byte first and throw OverflowException when
 * the room runs out. Get calls read values back in the same order from Offset, throwing when fewer
 * bytes remain than requested. The Buffer setter, through CopyIntoBuffer, instead truncates
 * silently at capacity.
 */
using System;

namespace RenbeTra.NetworkLib.Network
{
    public class TempBuffer
    {        
        /// <summary>
        /// Fixed capacity; no method grows the array.
        /// </summary>
        const int MAX_BUFFER_SIZE = 8000;         
        byte[]  m_buffer;
        /// <summary>
        /// Number of bytes written, which is also where the next Set writes.
        /// </summary>
        int m_size;    
        /// <summary>
        /// Read position for Get calls; must stay at or below m_size.
        /// </summary>
        int m_offset;

        public TempBuffer ()
        {
            m_buffer    = new byte[MAX_BUFFER_SIZE];
            m_size = 0;
            m_offset = 0;
        }

        /// <summary>
        /// The getter returns the whole backing array. The setter resets and copies the value in,
        /// dropping any bytes beyond 8000.
        /// </summary>
        public byte[] Buffer
        { 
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
        /// Not checked, so a caller that fills Buffer directly must keep it within 0..8000.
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
        /// Clips the copy to the remaining room; with m_size 7995 and 10 source bytes, only 5 are
        /// copied and m_size becomes 8000.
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
        /// Array contents are kept; only the markers return to zero.
        /// </summary>
        public void Reset()
        {
            m_size = 0;
            m_offset = 0;
        }

        #region Append ******************************************************** 
	    /// <summary> Append the specified char value to the
	    ///    content buffer.</summary>
        public void Set1Byte(byte value)
        {
            // Each Set checks the room before writing, so a thrown overflow leaves the buffer
            // unchanged.
            if((m_size + 1) > MAX_BUFFER_SIZE)
            {
                throw new System.OverflowException("buffer overflow in Set1Byte()");
            }

            m_buffer[m_size++] = (byte)(value);            
        }

	    /// <summary> Append the specified short value to the
	    ///    content buffer.</summary>
        public void Set2Byte(UInt16 value)
        {
            if((m_size + 2) > MAX_BUFFER_SIZE)
            {
                throw new System.OverflowException("buffer overflow in Set2Byte()");
            }

            // 0x1234 is written as 0x34 then 0x12.
            m_buffer[m_size++] = (byte)((value) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 8) & 0xff);             
        }

	    /// <summary> Append the specified int value to the
	    ///    content buffer.</summary>
        public void Set4Byte(UInt32 value)
        {
            if((m_size + 4) > MAX_BUFFER_SIZE)
            {
                throw new System.OverflowException("buffer overflow in Set4Byte()");
            }

            // Bytes go lowest first, so 0x12345678 becomes 0x78, 0x56, 0x34, 0x12.
            m_buffer[m_size++] = (byte)((value>> 0) & 0xff);
            m_buffer[m_size++] = (byte)((value>> 8) & 0xff);
            m_buffer[m_size++] = (byte)((value>> 16) & 0xff);
            m_buffer[m_size++] = (byte)((value>> 24) & 0xff);             
        }

	    /// <summary> Append the specified long value to the
	    ///    content buffer.</summary>
        public void Set8Byte(UInt64 value)
        {
            if((m_size + 8) > MAX_BUFFER_SIZE)
            {
                throw new System.OverflowException("buffer overflow in Set8Byte()");
            }

            m_buffer[m_size++] = (byte)((value) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 8) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 16) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 24) & 0xff); 
            m_buffer[m_size++] = (byte)((value >> 32) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 40) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 48) & 0xff);
            m_buffer[m_size++] = (byte)((value >> 56) & 0xff); 
        }

        /// <summary> Append the bytes within the specified byte array
        ///    to the content buffer.</summary>
        public void SetBuffer(byte[] buffer) 
        {
            // The whole array must fit; nothing is copied on overflow.
            if(m_size + buffer.Length > MAX_BUFFER_SIZE)
            {
                throw new System.OverflowException("buffer overflow in SetBuffer()");
            }

            Array.Copy(buffer, 0, m_buffer, m_size, buffer.Length); 
            m_size += buffer.Length;
        }
        #endregion
        
        #region Set ******************************************************** 
        /// <summary>
        /// Writes exactly size bytes. A longer source is cut to its first size bytes and a shorter
        /// one is padded with zeros, so a 3-byte array with size 8 adds the 3 bytes then 5 zeros
        /// and m_size rises by 8.
        /// </summary>
        public void SetBuffer(byte[] buffer, int size)
        {
            int sizeVar = size;
            // The room check uses size, not the source length, because size bytes are written in
            // every case.
            if(m_size + size > MAX_BUFFER_SIZE)
            {
                throw new System.OverflowException("buffer overflow in SetBuffer()");
            }

            if(buffer.Length < size)
            {
                sizeVar = buffer.Length;
            }

            Array.Copy(buffer, 0, m_buffer, m_size, sizeVar); 
            m_size += sizeVar;

            if(buffer.Length < size)
            {
                // A new byte array is all zeros, which supplies the padding.
                Byte[] TempBuffer = new byte[size - buffer.Length]; 
                Array.Copy(TempBuffer, 0, m_buffer, m_size, size - buffer.Length);
                m_size += (size - buffer.Length);                 
            }

        }
        #endregion

        #region Get ******************************************************** 
	    /// <summary> Decode a byte value from this buffer
	    ///    at the current read position.</summary>
        public byte Get1Byte()
        {
            // Reads need the requested bytes to lie between m_offset and m_size.
            if(m_offset + 1 > m_size)
            {
                throw new System.OverflowException("buffer overflow in Get1Byte()");
            }

            byte temp = (byte)(m_buffer[m_offset]);
            m_offset ++;
            return temp;
        }

	    /// <summary> Decode a short value from this buffer
	    ///    at the current read position.</summary>
        public UInt16 Get2Byte()
        {
            if(m_offset + 2 > m_size)
            {
                throw new System.OverflowException("buffer overflow in Get2Byte()");
            }
            // Low byte first, the inverse of Set2Byte: 0x34, 0x12 gives 0x1234.
            UInt16 temp = (UInt16)((((uint)(m_buffer[m_offset + 0]) & 0xff) << 0) |
                               (((uint)(m_buffer[m_offset + 1]) & 0xff) << 8));
            
            m_offset += 2;
            
            return temp;
        }

	    /// <summary> Decode an int value from this buffer
	    ///    at the current read position.</summary>
        public UInt32 Get4Byte()
        {
            
            if(m_offset + 4 > m_size)
            {
                throw new System.OverflowException("buffer overflow in Get4Byte()");
            }
            UInt32 temp = (UInt32)((UInt32)(m_buffer[m_offset + 0] & 0xff) << 0) |
                             (((UInt32)(m_buffer[m_offset + 1] & 0xff) << 8)) |
                             (((UInt32)(m_buffer[m_offset + 2] & 0xff) << 16)) |
                             (((UInt32)(m_buffer[m_offset + 3] & 0xff) << 24));
           
            m_offset += 4;
            
            return temp;
        }

	    /// <summary> Decode a long value from this buffer
	    ///    at the current read position.</summary>
        public UInt64 Get8Byte()
        {
            if(m_offset + 8 > m_size)
            {
                throw new System.OverflowException("buffer overflow in Get8Byte()");
            }

            // Eight bytes are combined lowest address first, as Set8Byte stored them.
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

        public byte[] GetBuffer(int size)
        {
            // Negative sizes and reads past m_size throw; size zero returns an empty array.
            if(size < 0 || m_offset + size > m_size)
            {
                throw new System.OverflowException("buffer overflow in GetBuffer(int)");
            }

            byte[] tempBuffer = new byte[size];
            // The caller gets its own copy, unaffected by later writes to this buffer.
            Array.Copy(m_buffer, m_offset, tempBuffer, 0, size); 
            m_offset += size;

            return tempBuffer;
        }
        #endregion
    }
}
