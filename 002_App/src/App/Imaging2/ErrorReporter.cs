/*
 * Shows an exception's source, message and stack trace in a message box only while the private
 * showMessages flag is true, and swallows any failure doing so.
 */
using System;
using System.Windows.Forms;

namespace App.Imaging2
{
    class ErrorReporter
    {
		private static bool showMessages = false;

		public static bool ErrorsEnabled = true;

		public static bool DebugMode = false;

		public static void ShowException(Exception exception)
		{
			try
			{
				if (ErrorReporter.showMessages)
				{
					MessageBox.Show(string.Format("Source: {0}, Message: {1}, StackTrace: {2}", exception.Source, exception.Message, exception.StackTrace));
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
