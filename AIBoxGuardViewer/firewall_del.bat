@echo off
netsh advfirewall firewall delete rule name="AIBoxGuardViewer"
