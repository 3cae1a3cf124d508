/*
 * Wraps one remote lookup call so that any failure reaches the caller as a null byte array instead
 * of an exception.
 */
namespace DataRecoveryClient
{
	internal class WebServiceClient
	{
		public byte[] QueryService(string value1, string value2, string value3, string value4, int number, long size, string value5, string value6)
		{
			byte[] result;
			try
			{
				// All eight arguments are passed through unchanged and in the same order.
				result = this.lookupService.a1(value1, value2, value3, value4, number, size, value5, value6);
			}
			catch
			{
				result = null;
			}
			return result;
		}

		private NormeZa.Connection.RemoteLookupService lookupService = new NormeZa.Connection.RemoteLookupService();
	}
}
