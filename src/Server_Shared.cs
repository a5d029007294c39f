using System.Runtime.InteropServices;

namespace Server_Shared
{
	// The warp request carries no fields.
	[StructLayout(LayoutKind.Sequential)]
	public struct sP_CL2FE_REQ_PC_TIME_TO_GO_WARP { }
}
