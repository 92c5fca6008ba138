using System;
using System.Net;
using System.Net.Sockets;

namespace RenbeTra.NetworkLib.Network
{
	public static class DEFINE
	{
		public const int F_HEADER_LEN	= 32;					//	PACKET_HEADER_LEN_FULL
		public const int S_HEADER_LEN	= 24;					//	PACKET_HEADER_LEN_SIMPLE

		public const int USERID_MIN		= 0;					//	UserID 최소갯수 (문자 32개)
		/// <summary>
		/// On the wire a user ID field is (USERID_MAX + 1) * 2 = 64 bytes, as GDMSUserInfoRes reads
		/// it.
		/// </summary>
		public const int USERID_MAX		= 31;					//	UserID 최대 갯수

		public const int USERNAME_MIN	= 0;					//	UserName 최소 갯수 (문자 32개)
		public const int USERNAME_MAX	= 31;					//	UserName 최대 갯수
		
		public const Int64 MAGICNUM			= 4040311686390360104;	//	Magic Number


		/// <summary>
		/// Cryptor reads both elements on every call, so the array must keep at least two.
		/// </summary>
		public  static	UInt64[] PRIVATE_KEY = {0x0000000000000000, 0x0000000000000000
                            };	//	Private Key

        /// <summary>
        /// string Ip를 int형으로 변환
        /// </summary>
		public static int IPStringToInt(string strIpAddress)
		{			
            IPAddress parseipaddress = IPAddress.Parse(strIpAddress);
            byte[] b = parseipaddress.GetAddressBytes();

            if (b.Length != 4)
            {
                throw new System.ArgumentException("IP Address must be an IPv4 address");
            }

			return (int)( BitConverter.ToInt32( b, 0 ));
		}
    }
}
