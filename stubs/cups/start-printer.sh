#!/usr/bin/env bash
# Stand-in printer: CUPS with a cups-pdf queue named PDF (what it prints lands in ~/PDF).
pgrep -x cupsd > /dev/null || /usr/sbin/cupsd
for i in $(seq 20); do lpstat -r > /dev/null 2>&1 && break; sleep 0.5; done
lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2> /dev/null
lpstat -p PDF
