#!/bin/bash
# Builds CheckEvent, writes real entries into Mono's local event log, checks the program's answers.
cd "$(dirname "$0")" && dotnet build src/CheckEvent -nologo -v q || exit 1
export MONO_EVENTLOG_TYPE=local:$(mktemp -d)
csharp -e 'for (int i = 41; i <= 42; i++) System.Diagnostics.EventLog.WriteEntry("test", "e", System.Diagnostics.EventLogEntryType.Information, i);'
p=0 f=0
t() { o=$(mono src/CheckEvent/bin/Debug/net48/CheckEvent.exe "${@:3}"); r=$?
  if [[ $r = $1 && $o == $2 ]]; then ((p++)); else ((f++)); echo "FAIL ${*:3}: exit $r: $o"; fi; }
t 0 'Event Found.  Event ID: 41*' 41 5
t 2 '' 43 5
t 2 'Event not found. Breaking out*ID: 42*' 41 0
t 1 'Index was outside*' 41
echo "$p passed, $f failed"; ((f == 0))
