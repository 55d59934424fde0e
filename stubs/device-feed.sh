#!/bin/bash
# Stand-in for the monitoring devices at the outlets (not part of this site): every minute it writes one current
# reading per outlet pollutant into the database given as $1, from the NewReading view of the SQL script
# (values between the limits that sometimes pass the upper one).
while true; do
    sqlite3 -cmd ".timeout 10000" "$1" "INSERT INTO Reading SELECT ExportID, Name, datetime('now', 'localtime'), Value FROM NewReading"
    sleep 60
done
