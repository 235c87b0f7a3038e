/*
 * Holds the master database server, authentication choice, credentials, database name, collation
 * and a creation-failure flag as process-wide static fields that any code can read or set.
 * Initialise resets every one of them to empty or false.
 */
using System;

namespace BELMEVEL.Analytics
{
	/// <summary>
	/// Summary description for MasterDB.
	/// </summary>
	public static class MasterDB
	{
		public static string SqlServer;
		public static bool NtAuthentication;
		public static string LoginId;
		public static string Password;
		public static string Database;
		public static string Collation;
		public static bool CreateFailed;

		/// <summary>
		/// Resets all the master database properties
		/// </summary>
		public static void Initialise()
		{
			DateTime actTime = DateTime.Now;
			string methodName = "Initialise";
			try
			{
				// ReSharper disable RedundantAssignment
				SqlServer = string.Empty;
				// After the reset, NT authentication is off and CreateFailed is false until a
				// caller sets them.
				NtAuthentication = false;
				LoginId = string.Empty;
				Password = string.Empty;
				Database = string.Empty;
				Collation = string.Empty;
				CreateFailed = false;
				// ReSharper restore RedundantAssignment
			}
			catch (Exception ex)
			{
				if (LogClass.LogRequired) LogClass.WriteMethodException(ClassName, methodName, ex.Message, actTime);
				throw ex;
			}
		}

		/// <summary>
		/// Class name used in the log entry written when Initialise fails.
		/// </summary>
		private static string ClassName = "BELMEVEL.Analytics.Utilities.MasterDB";
	}
}
