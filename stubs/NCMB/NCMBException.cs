// Stands in for the NIFTY Cloud mBaaS (NCMB) SDK's NCMBException and NCMBCallback.
using System;

namespace NCMB {
	public class NCMBException : Exception {
		internal NCMBException(string message) : base(message){}
	}

	public delegate void NCMBCallback(NCMBException e);
}
