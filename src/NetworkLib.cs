/*
 * Builds a packet in one byte array. InitPacket sizes the array and writes the body size at offset
 * 0 and the type at offset 4 in the machine's byte order. SetStruct then marshals a struct into
 * the bytes after the 8-byte header. InitPacket must run first and must be given the struct's
 * marshalled size, because SetStruct copies that many bytes into the body.
 */
using System;
using System.Runtime.InteropServices;

namespace NetworkLib
{
	public class CNetworkLib
	{
		public enum EP_TYPE
		{
			EP_CL2FE_REQ_PC_TIME_TO_GO_WARP = 33,
		}
	}

	// A packet in one byte buffer: a header of body size and packet type, then the body.
	public class csSocketData
	{
		private const int HEADER_SIZE = 8;
		public byte[] pBuffer = new byte[HEADER_SIZE];

		public void InitPacket(int iSize, int iType)
		{
			// For example, an iSize of 1 gives a 9-byte array.
			pBuffer = new byte[HEADER_SIZE + iSize];
			BitConverter.GetBytes(iSize).CopyTo(pBuffer, 0);
			BitConverter.GetBytes(iType).CopyTo(pBuffer, 4);
		}

		public void SetStruct(object pStruct)
		{
			int iSize = Marshal.SizeOf(pStruct);
			IntPtr p = Marshal.AllocHGlobal(iSize);
			try
			{
				Marshal.StructureToPtr(pStruct, p, false);
				Marshal.Copy(p, pBuffer, HEADER_SIZE, iSize);
			}
			finally
			{
				Marshal.FreeHGlobal(p);
			}
		}

		public int GetPacketSize() { return BitConverter.ToInt32(pBuffer, 0); }

		public uint GetPacketType() { return BitConverter.ToUInt32(pBuffer, 4); }
	}
}
