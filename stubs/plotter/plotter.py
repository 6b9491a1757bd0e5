#!/usr/bin/env python3
"""Stand-in for a cutting plotter (the device) on the device end of a socat pty pair.

Usage: plotter.py PORT SERIAL LOG
  PORT    the pty the stand-in opens (the CM opens the other end of the pair)
  SERIAL  the serial number it answers
  LOG     every command received is appended there, one per line
  LOG.send    when this file appears, its lines are sent to the CM (each ended by "\\r\\n") and the
              file is removed: dancer readings ("250") and printer messages
  LOG.status  the status answered to "OS;" (default 0)

Command set (CM -> plotter; HP-GL-like, every command ends with ';'):
  SN;             serial number query        -> "<serial>\\r\\n"
  OS;             status query               -> "OS:<n>\\r\\n"  0 ready, 1 lever up, 2 no media
  IN;             init cutter
  FS<n>; VS<n>;   knife force, speed
  AS<n>;          cut acceleration 1-3 (advanced setting CUT ACCELERATION)
  PU<x>,<y>;      move with the knife up (plotter units, 0.025 mm)
  PD<x>,<y>,...;  cut through the points
  FW<mm>; BW<mm>; media forward / backward by mm
  FF; FB; ST;     media fast forward / fast backward until ST; (stop)
  LED<n>;         camera light level 1-9, LED0; off
Plotter -> CM, unasked lines ending in "\\r\\n":
  three digits (e.g. "250")           dancer reading
  "PRINTER STOP", "PRINTER START", "PRINTER MATERIAL END", "PRINTER COUNT RESET"   printer messages
  "NO MEDIA"                          media end on the plotter
"""
import os, select, sys, time

port, serial, log = sys.argv[1], sys.argv[2], sys.argv[3]
fd = os.open(port, os.O_RDWR | os.O_NOCTTY)
open(log, "a").close()  # the log exists once the stand-in listens
buf = b""
while True:
    r, _, _ = select.select([fd], [], [], 0.1)
    if r:
        try:
            data = os.read(fd, 4096)
        except OSError:
            time.sleep(0.1)
            continue
        buf += data
        while b";" in buf:
            cmd, buf = buf.split(b";", 1)
            cmd = cmd.decode("ascii", "replace").strip()
            with open(log, "a") as f:
                f.write(cmd + ";\n")
            if cmd == "SN":
                os.write(fd, (serial + "\r\n").encode())
            elif cmd == "OS":
                status = open(log + ".status").read().strip() if os.path.exists(log + ".status") else "0"
                os.write(fd, ("OS:" + status + "\r\n").encode())
    if os.path.exists(log + ".send"):
        lines = open(log + ".send").read().splitlines()
        os.remove(log + ".send")
        os.write(fd, "".join(l + "\r\n" for l in lines if l).encode())
