@echo off
netsh advfirewall firewall add rule name="AIBoxGuardViewer" dir=in action=allow protocol=TCP localport=80
