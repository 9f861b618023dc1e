/*
 * Appends timestamped lines to one text file per date, using a static lock so callers on different
 * threads never write at once, and swallows every failure.
 */
namespace DataMan.Utility {
using System;
using System.Diagnostics;
using System.IO;

class Log
{
	/// <summary>
	/// Shared by both overloads so they serialize on the same daily file.
	/// </summary>
	static object _thisLock = new Object();	// ロック用

	public static void WriteEntry(DateTime now, string message)
	{
		try
		{
			// The name comes from the caller's timestamp, not the clock, and its long date format
			// follows the current culture.
			string filename = "C:\\galdanor client_" + now.ToLongDateString() + ".txt";
			lock(_thisLock)
			{
				FileInfo fi = new FileInfo(filename);
				if (!fi.Exists) {
					using (StreamWriter sw = fi.CreateText()) {
					}
				}
				using (StreamWriter writer = fi.AppendText()) {
					writer.WriteLine("{0} {1} {2}", now.ToShortDateString(), now.ToLongTimeString(), message);
				}
			}
		}
		catch (Exception e)
		{
			// Failures such as a denied path only reach Debug output, so logging never throws to
			// callers.
			Debug.WriteLine(e.ToString(), "[Log.WriteEntry]");
		}	
	}

	public static void WriteEntry(DateTime now, string message, string category)
	{
		try
		{
			string filename = "C:\\galdanor client_" + now.ToLongDateString() + ".txt";
			lock(_thisLock)
			{
				FileInfo fi = new FileInfo(filename);
				if (!fi.Exists) {
					using (StreamWriter sw = fi.CreateText()) {
					}
				}
				using (StreamWriter writer = fi.AppendText()) {
					// Same layout as the other overload, with the category and a colon before the
					// message.
					writer.WriteLine("{0} {1} {2}: {3}", now.ToShortDateString(), now.ToLongTimeString(), category, message);
				}
			}
		}
		catch (Exception e)
		{
			Debug.WriteLine(e.ToString(), "[Log.WriteEntry]");
		}	
	}
}
}
