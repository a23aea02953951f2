using System;
using System.Diagnostics;

namespace CheckEvent
{
	class EventLogChecker
	{
		[STAThread]
		static void Main( string[] args )
		{
			// Exit code 2 stays when no matching entry lies within the window; a match sets 0 and
			// an exception sets 1.
			int exitCode = 2;
			try
			{
				const string appLogName = "Application";
				EventLog appLog = new EventLog( appLogName );
				EventLogEntryCollection entries = appLog.Entries;
				int eCount = entries.Count;
				// Walks from the last entry backward and stops at the first entry older than the
				// window, so later entries are never examined.
				for( int i = eCount - 1; i >= 0 ; i-- )
				{
					EventLogEntry entry = entries[i];
					// args[1] is the window in minutes and args[0] the event ID; a missing or
					// non-numeric argument throws, giving exit code 1.
					if( DateTime.UtcNow.Subtract( entry.TimeGenerated.ToUniversalTime() ) < TimeSpan.FromMinutes( Convert.ToDouble( args[1] ) ) )
					{
						if( entry.EventID == Convert.ToInt32( args[0] ) )
						{
							Console.WriteLine( @"Event Found.  Event ID: {0}	Time Generated: {1}	Age: {2}", entry.EventID, entry.TimeGenerated, DateTime.Now.Subtract( entry.TimeGenerated ) );
							exitCode = 0;
							break;
						}
					}
					else
					{
						Console.WriteLine( @"Event not found. Breaking out of for loop: Event ID: {0}	Time Generated: {1}	Age: {2}", entry.EventID, entry.TimeGenerated, DateTime.Now.Subtract( entry.TimeGenerated ) );
						break;
					}
				}
			}
			catch( Exception ex )
			{
				Console.WriteLine( ex.Message );
				exitCode = 1;
			}
			Environment.ExitCode = exitCode;
		}
	}
}
