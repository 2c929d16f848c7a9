#!/usr/bin/env python3
# Stand-in for the truck scale (a serial device): opens a pseudo-terminal, links its slave side at
# the path given, and answers each ENQ (0x05) with one telegram in the format of Waagen/Stub.wgx.
# The weights given are used in turn, one per ENQ; the last one repeats.
#   scale.py PATH WEIGHT [WEIGHT ...] [--motion] [--error]
# --motion reports "not at rest" (M instead of S), --error sets the error flag (1 instead of 0).
import os, pty, sys, time, tty

args = [a for a in sys.argv[1:] if not a.startswith("--")]
path, weights = args[0], [int(w) for w in args[1:]] or [0]
status = b"M" if "--motion" in sys.argv else b"S"
error = b"1" if "--error" in sys.argv else b"0"

master, slave = pty.openpty()
tty.setraw(slave)  # the program opens the slave itself; keeping it open here avoids EIO between weighings
if os.path.lexists(path):
    os.remove(path)
os.symlink(os.ttyname(slave), path)

count = 0
try:
    while True:
        data = os.read(master, 64)
        for byte in data:
            if byte != 0x05:
                continue
            weight = weights[min(count, len(weights) - 1)]
            count += 1
            body = (status + error + b"%8d%8d%8d" % (weight, 0, weight) + b"%06d" % count
                    + time.strftime("%d.%m.%Y %H:%M").encode())
            os.write(master, b"\x02" + body + b"\x03")
finally:
    os.remove(path)
