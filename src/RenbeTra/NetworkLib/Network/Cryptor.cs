/*
 * Provides header byte shuffling, a 32-bit XOR checksum and an XOR keystream for packet bodies.
 * conv_header_to_mix and conv_mix_to_header are inverses on a pair of 64-bit values. JvEncryption
 * and JvDecryption apply the same keystream, so each undoes the other when given the same public
 * key halves and length. The keystream key is the two public key halves XORed with
 * DEFINE.PRIVATE_KEY, so both ends need the same public key.
 */
using System;

namespace RenbeTra.NetworkLib.Network {
    public static class Cryptor {

        /// <summary>
        /// Interleaves bytes. The new magic takes bytes 0 to 3 of magic and time alternately (m0,
        /// t0, m1, t1 ...), and the new time takes bytes 4 to 7 the same way.
        /// </summary>
        public static void conv_header_to_mix(ref UInt64 ullMagic, ref UInt64 ullTime) {
            byte[] ullMagicToByte = BitConverter.GetBytes(ullMagic);
            byte[] ullTimeToByte = BitConverter.GetBytes(ullTime);

            byte[] magic = new byte[8 /*Size*/];
            byte[] time = new byte[8 /*Size*/];

            magic[0] = ullMagicToByte[0];
            magic[1] = ullTimeToByte[0];
            magic[2] = ullMagicToByte[1];
            magic[3] = ullTimeToByte[1];
            magic[4] = ullMagicToByte[2];
            magic[5] = ullTimeToByte[2];
            magic[6] = ullMagicToByte[3];
            magic[7] = ullTimeToByte[3];

            time[0] = ullMagicToByte[4];
            time[1] = ullTimeToByte[4];
            time[2] = ullMagicToByte[5];
            time[3] = ullTimeToByte[5];
            time[4] = ullMagicToByte[6];
            time[5] = ullTimeToByte[6];
            time[6] = ullMagicToByte[7];
            time[7] = ullTimeToByte[7];

            ullMagic = BitConverter.ToUInt64(magic, 0);
            ullTime  = BitConverter.ToUInt64(time, 0);
        }

        /// <summary>
        /// Inverse of conv_header_to_mix: even bytes of both inputs go to magic and odd bytes go to
        /// time. Trace: a mixed magic of m0, t0, m1, t1, m2, t2, m3, t3 gives even bytes m0 to m3,
        /// and the mixed time's even bytes give m4 to m7.
        /// </summary>
        public static void conv_mix_to_header(ref UInt64 ullMagic, ref UInt64 ullTime) {
            byte[] ullMagicToByte = BitConverter.GetBytes(ullMagic);
            byte[] ullTimeToByte = BitConverter.GetBytes(ullTime);

            byte[] magic = new byte[8 /*Size*/];
            byte[] time = new byte[8 /*Size*/];

            magic[0] = ullMagicToByte[0];
            magic[1] = ullMagicToByte[2];
            magic[2] = ullMagicToByte[4];
            magic[3] = ullMagicToByte[6];
            magic[4] = ullTimeToByte[0];
            magic[5] = ullTimeToByte[2];
            magic[6] = ullTimeToByte[4];
            magic[7] = ullTimeToByte[6];

            time[0] = ullMagicToByte[1];
            time[1] = ullMagicToByte[3];
            time[2] = ullMagicToByte[5];
            time[3] = ullMagicToByte[7];
            time[4] = ullTimeToByte[1];
            time[5] = ullTimeToByte[3];
            time[6] = ullTimeToByte[5];
            time[7] = ullTimeToByte[7];

            ullMagic = BitConverter.ToUInt64(magic, 0);
            ullTime  = BitConverter.ToUInt64(time, 0);
        }

        /// <summary>
        /// XORs the buffer as 32-bit words read in BitConverter's byte order, then XORs in any one
        /// to three trailing bytes packed low byte first. Example: for 6 bytes, the word at 0 is
        /// used, j ends at 4, and bytes 4 and 5 form b4 | b5 &lt;&lt; 8. An empty buffer returns 0,
        /// and a length that is a multiple of 4 returns right after the first loop.
        /// </summary>
        public static UInt32 CalcCrc32(byte[] szData, int iBufLen)
        {		    
		    UInt32 uiCrc32	=   0;
		    UInt32 uiTemp	=	0;

		    int j, k;
		    // j < iBufLen - 3 stops before a partial word, so no read passes iBufLen.
		    for(j=0 ; j < iBufLen - 4 + 1 ; j += 4)
            {
			    uiCrc32 ^= BitConverter.ToUInt32(szData, j);
            }
            
            if ( j == iBufLen )
                return uiCrc32;

            for(k=0 ; k < iBufLen - j ; k ++ )
            {
                UInt32 uiTemp2  =    szData[j + k];
                // & 0x1F keeps the shift below 32; with at most three trailing bytes, k * 8 is at
                // most 16.
                uiTemp |= (uint)(uiTemp2 << ((k * 8) & 0x1F));
            }
            
            uiCrc32 ^= uiTemp;

		    return  uiCrc32;
	    }

        /// <summary>
        /// public_key needs two elements, and DstBuf needs at least iDataLen bytes. srcBuf and
        /// DstBuf may be the same array, because each byte is read before it is written.
        /// </summary>
        public static void JvEncryption(Int64[] public_key, int iDataLen, byte[] srcBuf, byte[] DstBuf)
        {
            int j, i;
            Int64[] key = new Int64[2];
            Int64[] temp = new Int64[2];
            byte[] realKey = new byte[16];

            key[0] = (Int64)DEFINE.PRIVATE_KEY[0];
            key[1] = (Int64)DEFINE.PRIVATE_KEY[1];

            temp[0] = public_key[0] ^ key[0];
            temp[1] = public_key[1] ^ key[1];

            byte[] srcRealKey = BitConverter.GetBytes(temp[0]);
            Array.Copy(srcRealKey, 0, realKey, 0, srcRealKey.Length);

            srcRealKey = BitConverter.GetBytes(temp[1]);
            Array.Copy(srcRealKey, 0, realKey, 8, srcRealKey.Length);

            Int32 srand = 0x875;
            byte block;
            byte block2;

            // One length-derived byte is mixed into every output byte. For iDataLen 2: 2 * 0x9D =
            // 314, and 314 & 0xFF = 58.
            block = (byte)(((iDataLen * 0x9D)) & 0xFF);

            for (j = 0; j < iDataLen; j++)
            {
                block2 = (byte)((srand >> 8) & 0xFF);
                // The 16-byte key repeats every 16 bytes through j & 0xF; block2 is bits 8 to 15
                // of the running multiplier value.
                DstBuf[j] = (byte)(srcBuf[j] ^ block2 ^ realKey[j & 0xF] ^ block);               
                // This Int32 multiply wraps in C#'s default unchecked context, and the sequence
                // depends only on the byte index, not on the data.
                srand *= 0x87B;
            }            
        }

        /// <summary>
        /// Uses the same XOR terms as JvEncryption in another order. XOR does not depend on order,
        /// so this restores the original bytes when given the same public key and iDataLen.
        /// </summary>
        public static void JvDecryption(Int64[] public_key, int iDataLen, byte[] srcBuf, byte[] DstBuf)
        {
            int j, i;
            Int64[] key = new Int64[2];
            Int64[] temp = new Int64[2];
            byte[] realKey = new byte[16];

            key[0] = (Int64)DEFINE.PRIVATE_KEY[0];
            key[1] = (Int64)DEFINE.PRIVATE_KEY[1];

            temp[0] = public_key[0] ^ key[0];
            temp[1] = public_key[1] ^ key[1];

            byte[] srcRealKey = BitConverter.GetBytes(temp[0]);
            Array.Copy(srcRealKey, 0, realKey, 0, srcRealKey.Length);

            srcRealKey = BitConverter.GetBytes(temp[1]);
            Array.Copy(srcRealKey, 0, realKey, 8, srcRealKey.Length);

            Int32 srand = 0x875;
            byte block;
            byte block2;

            block = (byte)(((iDataLen * 0x9D)) & 0xFF);

            for (j = 0; j < iDataLen; j++)
            {
                block2 = (byte)((srand >> 8) & 0xFF);
                DstBuf[j] = (byte)(srcBuf[j] ^ block ^ realKey[j & 0xF] ^ block2);                
                srand *= 0x87B;
            }
        }
    }
}
